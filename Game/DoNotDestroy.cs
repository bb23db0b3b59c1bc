/*
 * Keeps this object alive across scene loads by calling DontDestroyOnLoad on it as soon as it
 * wakes.
 */
using System;
using UnityEngine;

[Serializable]
public class DoNotDestroy : MonoBehaviour
{
    public DoNotDestroy()
    {
    }

    public virtual void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
    }

    public virtual void Main()
    {
    }
}

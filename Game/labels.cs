/*
 * Data holder for one label's text and position, filled in by labelManager.
 */
using System;
using UnityEngine;

[Serializable]
public class labels : MonoBehaviour
{
    public string text;
    public Vector3 pos;

    public virtual void Main()
    {
    }
}

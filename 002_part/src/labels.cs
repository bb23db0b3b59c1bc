using System;
using UnityEngine;

/// <summary>
/// Component that labelManager looks up on each spawned label prefab.
/// </summary>
[Serializable]
public class labels : MonoBehaviour
{
    public virtual void Main()
    {
    }
}

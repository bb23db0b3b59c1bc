/*
 * Empty behaviour with no state and only an empty Main method.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyMove : MonoBehaviour
{
    public EnemyMove()
    {
    }

    public virtual void Main()
    {
    }
}

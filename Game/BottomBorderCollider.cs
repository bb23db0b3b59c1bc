/*
 * Holds the player position and rotation that Colliders assigns to each spawned bottom border, and
 * compares each entering collider's exact position with that stored position.
 */
using System;
using UnityEngine;

[Serializable]
public class BottomBorderCollider : MonoBehaviour
{
    public Vector3 playerRot;
    public Vector3 playerPos;
    public Transform colliderSent;

    public BottomBorderCollider()
    {
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        if (collider.transform.position == this.playerPos)
        {
        }
    }

    public virtual void Main()
    {
    }
}

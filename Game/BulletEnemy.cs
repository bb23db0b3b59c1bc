/*
 * Enemy bullet that uses the same park-and-fly scheme as Bullet1. It starts moving once it enters
 * the BorderPlegmaEnemy volume. It parks at restPoint when it hits the player, the BorderFarEnemy
 * border or a player bullet. It never changes any score.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletEnemy : MonoBehaviour
{
    public Vector3 restPoint;
    public float speed;
    public int damage;
    public bool available;
    public static bool isAvailable;
    private Transform thisTransform;
    public Transform thisTransform2;

    public BulletEnemy()
    {
    }

    public virtual void Awake()
    {
        this.thisTransform = this.transform;
    }

    public virtual void FixedUpdate()
    {
        if (!this.available)
        {
            this.thisTransform.Translate(0, 0, Time.deltaTime * this.speed);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // BorderPlegmaEnemy is the long box that Colliders places 10 units ahead of the first
        // player position.
        if (other.gameObject.CompareTag("BorderPlegmaEnemy"))
        {
            this.available = false;
        }

        if (other.gameObject.CompareTag("Player"))
        {
            this.Rest();
        }

        if (other.gameObject.CompareTag("BorderFarEnemy"))
        {
            this.Rest();
        }

        if (other.gameObject.CompareTag("playerBullet"))
        {
            this.Rest();
        }
    }

    public virtual void Rest()
    {
        this.available = true;
        this.thisTransform.position = this.restPoint;
        this.thisTransform.rotation = Quaternion.identity;
        this.speed = 0;
    }

    /// <summary>
    /// Unlike Rest, this leaves available false, so FixedUpdate moves the bullet again as soon as
    /// speed is set above zero.
    /// </summary>
    public virtual void StopAll()
    {
        this.available = false;
        this.thisTransform.position = this.restPoint;
        this.thisTransform.rotation = Quaternion.identity;
        this.speed = 0;
    }

    public virtual void Main()
    {
    }
}

/*
 * Player bullet that is parked at restPoint while available is true and moves while it is false.
 * FixedUpdate pushes it along its own z axis at speed. Trigger tags decide what happens:
 * BorderNear starts flight, BorderFar parks it, and hits on enemies or enemy bullets add to the
 * static score counters and then park it. Rest and StopAll both park the bullet and zero its
 * speed, but only Rest marks it free.
 */
using System;
using UnityEngine;

[Serializable]
public class Bullet1 : MonoBehaviour
{
    public Vector3 restPoint;
    public float speed;
    public int damage;
    public bool available;
    public static bool isAvailable;
    private Transform thisTransform;
    
    public Transform thisTransform2;

    public Bullet1()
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
            // Translate works in local space, so the bullet follows its own facing; a speed of 0
            // from Rest or StopAll keeps it still even while not available.
            this.thisTransform.Translate(0, 0, Time.deltaTime * this.speed);
        }
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("BorderFar"))
        {
            this.Rest();
        }

        if (other.gameObject.CompareTag("BorderNear"))
        {
            // Crossing the near border sets available to false, which lets FixedUpdate start
            // moving it.
            this.available = false;
        }

        if (other.gameObject.CompareTag("Enemy"))
        {
            // Assigning score and enemies killed.
            FXenemyExplode.play = true;
            score.du = score.du + 100;
            Persist.enemiesKilled = Persist.enemiesKilled + 1;
            // On every 15th enemy kill, puppateer is signalled and the count starts again from
            // zero.
            if (Persist.enemiesKilled == 15)
            {
                // Notify puppateer to reset.
                puppateer.reset = true;
                Persist.enemiesKilled = 0;
            }
            
            this.Rest();
        }

        if (other.gameObject.CompareTag("enemyBullet"))
        {
            // Assigning score and enemies killed.
            score.du = score.du + 50;
            // Shooting down an enemy bullet adds to score.enemiesKilled, not to the Persist
            // counter checked above.
            score.enemiesKilled = score.enemiesKilled + 1;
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

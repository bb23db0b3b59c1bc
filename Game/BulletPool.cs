/*
 * Ring pool of pre-built bullets. Start creates bulletCache deactivated copies of bulletPrefab at
 * restPoint and sets the weapon to Multi. Each Shoot activates the next bullet at this object's
 * position and moves the index forward, wrapping back to 0 after the last slot. Shoot also adds to
 * a running damage total by weapon type: nothing for Single, 50 for Double and 100 for Multi.
 */
using System;
using UnityEngine;

[Serializable]
public class BulletPool : MonoBehaviour
{
    public GameObject bulletPrefab;
    public Transform restPoint;
    public int bulletCache;
    private Bullet[] bulletArray;
    private int activeIndex;
    private GameObject newBullet;
    private GameObject thisBullet;
    private Transform thisTransform;
    public BulletType currentWeapon;
    public Vector3 origin;
    public Vector3 target;
    public float speed;
    public int damage;

    public BulletPool()
    {
        // This default pool size is read when Start sizes the array, so any change must happen
        // before Start.
        this.bulletCache = 10;
    }

    public virtual void Start()
    {
        this.thisTransform = this.transform;
        this.bulletArray = new Bullet[this.bulletCache];
        for (int i = 0; i < this.bulletCache; i = i + 1)
        {
            this.newBullet = (GameObject)Instantiate(this.bulletPrefab, this.restPoint.position, Quaternion.identity);
            this.bulletArray[i] = this.newBullet.GetComponent<Bullet>();
            this.bulletArray[i].name = "bullet-" + i;
            this.bulletArray[i].restPoint = this.restPoint;
            this.newBullet.active = false;
        }

        this.currentWeapon = BulletType.Multi;
    }

    public virtual void Shoot()
    {
        this.bulletArray[this.activeIndex].gameObject.active = true;
        this.bulletArray[this.activeIndex].transform.position = this.thisTransform.position;
        this.activeIndex = this.activeIndex + 1;
        // Example with 10 bullets: after slot 9 fires, the index becomes 10 and is reset to 0, so
        // the next Shoot reuses bullet 0.
        if (this.activeIndex >= this.bulletCache)
        {
            this.activeIndex = 0;
        }

        switch (this.currentWeapon)
        {
            case BulletType.Single:
                Debug.Log("Single shot.");
                break;
            case BulletType.Double:
                Debug.Log("Double shot.");
                this.damage = this.damage + 50;
                break;
            case BulletType.Multi:
                Debug.Log("Multi shot.");
                this.damage = this.damage + 100;
                break;
        }
    }

    public virtual void Main()
    {
    }
}

using System;
using UnityEngine;

[Serializable]
public class Bullet : MonoBehaviour
{
	public BulletPool bulletPool;
	public Transform restPoint;
	public Vector3 origin;
	public Vector3 target;
	public float speed;
	public int damage;
	/// <summary>
	/// Set false in OnEnable and true in OnDisable, so it is true only while the object is
	/// inactive.
	/// </summary>
	public bool available;
	private Transform thisTransform;
	public Transform thisTransform2;

	public virtual void Awake()
	{
		thisTransform = transform;
	}

	public virtual void OnEnable()
	{
		available = false;
	}

	public virtual void OnDisable()
	{
		available = true;
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter()
	{
		KillBullet();
	}

	public virtual void KillBullet()
	{
		// Parks the bullet at restPoint first, then deactivating it runs OnDisable, which marks it
		// available again.
		thisTransform.position = restPoint.position;
		gameObject.active = false;
	}
public virtual void Main()
	{
	}
}

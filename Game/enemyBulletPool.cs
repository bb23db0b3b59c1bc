/*
 * Creates a fixed ring of enemy bullets parked at restPoint and reuses them in turn. Fire is a
 * coroutine that launches the current bullet when it is free and holds block for lag seconds,
 * which spaces the shots. Pause and Unpause zero and restore each bullet's speed, and Start must
 * run before any of them.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemyBulletPool : MonoBehaviour {
	
	public GameObject prefab;
	public int nrOfBullets = 5;
	GameObject[] bullets;
	public int currentBullet = 0;
	public bool block;
	
	Vector3[] offset;
	public float height;
	public Vector3[] playerRot;
	public int playerIndex;
	
	public float lag = 0.1f;
	
	public Transform thisTransform;
	Transform[] bulletTransform;
	
	public Vector3 restPoint = new Vector3(20,0,-50);
	
	public float speed = -3.0f;
	
	public int damage;

	// Use this for initialization
	public void Start () 
	{
		thisTransform = transform;
		
		offset = Planes1.playerRot;
		
		bullets = new GameObject[nrOfBullets];
		bulletTransform = new Transform[nrOfBullets];
		
		for(int i = 0; i < nrOfBullets; i++)
		{
			// Each bullet starts parked at restPoint with speed 0 and is marked available.
			bullets[i] = Instantiate(prefab,restPoint, Quaternion.identity) as GameObject;
			bullets[i].name = "enemyBullet["+i+"]";
			
			bullets[i].tag = "enemyBullet";
			
			bullets[i].GetComponent<BulletEnemy>().restPoint = restPoint; 
			bullets[i].GetComponent<BulletEnemy>().speed = 0;
			bullets[i].GetComponent<BulletEnemy>().damage = damage;
			BulletEnemy.isAvailable = true;
			bullets[i].GetComponent<BulletEnemy>().available = true;
			
			bulletTransform[i] = bullets[i].transform;
		}
		
		currentBullet = 0;
	}
	
	public IEnumerator  Fire ( int target ) 
	{

		// block is set before the first yield and cleared lag seconds later, so any Fire call made
		// in that window does nothing.
		if(bullets[currentBullet].GetComponent<BulletEnemy>().available == true && block == false)
		{

			block = true;



			bulletTransform[currentBullet].position = thisTransform.position;
			bulletTransform[currentBullet].rotation = thisTransform.rotation;

			bullets[currentBullet].GetComponent<BulletEnemy>().speed = speed;

			if(currentBullet == nrOfBullets-1)
			{
				currentBullet = 0; 
				yield return new WaitForSeconds(lag);
				block = false;


			}
			else
			{
				currentBullet += 1; 
				yield return new WaitForSeconds(lag);
				block = false;
				
			}
			
			yield break;

		}
		
		// A busy bullet moves the ring on only when it sits in the last slot; otherwise the same
		// slot is tried again after lag.
		if(bullets[currentBullet].GetComponent<BulletEnemy>().available == false && block == false) 
		{
			block = true;
			
			if(currentBullet == nrOfBullets-1)
			{
				currentBullet = 0;
				yield return new WaitForSeconds(lag);
				block = false;
				
			}
			else
			{
				yield return new WaitForSeconds(lag);
				block = false;
				
			}
			
		}
		
		
	}
	
	public void StopAll()
	{
		for(int i = 0; i < nrOfBullets; i++)
		{
			
			bullets[i].GetComponent<BulletEnemy>().StopAll();
			
		}
	}
	
	public void Pause()
	{
		for(int i = 0; i < nrOfBullets; i++)
		{
			
			bullets[i].GetComponent<BulletEnemy>().speed = 0;
			
		}
	}
	
	public void Unpause()
	{
		for(int i = 0; i < nrOfBullets; i++)
		{
			
			// Uses the pool's current speed, which enemyPool lowers each wave, so bullets in
			// flight also pick up the upgrade.
			bullets[i].GetComponent<BulletEnemy>().speed = speed;
			
		}
	}
}

using UnityEngine;
using System.Collections;

/// <summary>
/// The player's ship: sits on lane playerIndex of the tube facing playerRot, steps one lane per
/// press of the arrow keys and fires its ring of Bullet1 shots down the tube with Z.
/// </summary>
[System.Serializable]
public class playerOne : MonoBehaviour
{
	public static int playerIndex;
	public GameObject prefab;
	public int nrOfBullets = 10;
	public int currentBullet = 0;
	public Vector3 restPoint = new Vector3(0, 0, -50);
	public float bulletSpeed = 20;
	public float horMovement;
	public bool block;
	public float lag = 0.2f;
	public Lives lives;
	Bullet1[] bullets;
	Transform thisTransform;

	public void Start()
	{
		thisTransform = transform;
		bullets = new Bullet1[nrOfBullets];
		for (int i = 0; i < nrOfBullets; i++)
		{
			GameObject bullet = Instantiate(prefab, restPoint, Quaternion.identity) as GameObject;
			bullet.name = "playerBullet[" + i + "]";
			bullet.tag = "playerBullet";
			bullets[i] = bullet.GetComponent<Bullet1>();
			bullets[i].restPoint = restPoint;
			bullets[i].available = true;
		}
	}

	public void Update()
	{
		thisTransform.position = Planes1.playerPos[playerIndex];
		thisTransform.LookAt(Planes1.playerRot[playerIndex]);
		horMovement = Input.GetAxis("Horizontal");
		if (horMovement < 0 && !block) StartCoroutine(GoLeft());
		if (horMovement > 0 && !block) StartCoroutine(GoRight());
		if (Input.GetKeyDown(KeyCode.Z)) Fire();
	}

	/// <summary>
	/// The shot starts here facing down the tube; it is still marked available, and crossing
	/// BorderNear puts it in flight.
	/// </summary>
	public void Fire()
	{
		bullets[currentBullet].transform.position = thisTransform.position;
		bullets[currentBullet].transform.rotation = Quaternion.identity;
		bullets[currentBullet].speed = bulletSpeed;
		if (currentBullet == nrOfBullets - 1) currentBullet = 0;
		else currentBullet += 1;
	}

	public IEnumerator GoLeft()
	{
		block = true;
		if (playerIndex > 0)
		{
			playerIndex = playerIndex - 1;
			yield return new WaitForSeconds(lag);
		}
		block = false;
	}

	public IEnumerator GoRight()
	{
		block = true;
		if (playerIndex < Planes1.playerPos.Length - 1)
		{
			playerIndex = playerIndex + 1;
			yield return new WaitForSeconds(lag);
		}
		block = false;
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("enemyBullet"))
		{
			lives.minusOne = true;
		}
	}
}

using UnityEngine;

/// <summary>
/// Fixed ring of smoke objects per enemy, like enemyBulletPool: they wait at restPoint and Explode
/// moves the next one to where the enemy is.
/// </summary>
[System.Serializable]
public class enemySmokePool : MonoBehaviour
{
	public GameObject prefab;
	public int nrOfSmokes = 3;
	public int currentSmoke = 0;
	public Vector3 restPoint = new Vector3(30, 0, -50);
	GameObject[] smokes;

	public void Start()
	{
		smokes = new GameObject[nrOfSmokes];
		for (int i = 0; i < nrOfSmokes; i++)
		{
			smokes[i] = Instantiate(prefab, restPoint, Quaternion.identity) as GameObject;
			smokes[i].name = "enemySmoke[" + i + "]";
		}
	}

	public void Explode()
	{
		smokes[currentSmoke].transform.position = transform.position;
		if (currentSmoke == nrOfSmokes - 1) currentSmoke = 0;
		else currentSmoke += 1;
	}
}

/*
 * Spawns enemies from a fixed pool onto random lanes taken from the Planes1 static points, with
 * one attempt per lag interval. Start reconciles speeds with Persist, creates every enemy at
 * restPoint and sets up its EnemyMove1 and enemyBulletPool. FixedUpdate calls Spawn while neither
 * blockSpawn nor pause is set, and Next advances the ring index and clears blockSpawn after lag.
 * ResetEnemies raises the wave, speeds up every enemy and bullet, and stores the new speeds in
 * Persist.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class enemyPool : MonoBehaviour {
	
	public GameObject prefab;
	public int nrOfEnemies = 15;
	public int spawnRate = 3;
	GameObject[] enemies;
	int currentIndex;
	public bool blockSpawn;
	Vector3 offset;
	public float lag = 3.0f;
	Transform[] enemyPos;
	public Vector3 restPoint = new Vector3(10,0,-50);
	public float speed;
	public int stamina;
	public float speedOfBullets;
	public Vector3 bulletRestPoint;
	public int wave = 0;
	
	Vector3[] enemyPositions;
	Vector3[] enemyRot;
	int enemyCurrentIndex;
	
	bool play = false;
	
	//So hides it from variable view
	public static bool stop;
	
	public bool pause = false;
	public bool unpause = false;
	
	public text text;

	// Use this for initialization
	public void Start () 
	{
		// The stored speed carries across scenes: whichever is faster (the more negative value, as
		// both move toward the player) wins.
		if(Persist.enemySpeed < speed)  speed = Persist.enemySpeed; 
		else Persist.enemySpeed = speed;

		if(Persist.enemyBulletSpeed < speedOfBullets) speedOfBullets = Persist.enemyBulletSpeed; 
		else Persist.enemyBulletSpeed = speedOfBullets;

		// These are the Planes1 arrays as they stand at Start, so Planes1.Awake must already have
		// run; a later CalculateMiddle call creates new arrays that these fields do not see.
		enemyPositions = Planes1.enemyPos;
		enemyRot = Planes1.enemyRot;
		
		enemies = new GameObject[nrOfEnemies];
		enemyPos = new Transform[nrOfEnemies];
		
		
		int i;
		
		for( i = 0; i < nrOfEnemies; i++)
		{
			enemies[i] = Instantiate(prefab,restPoint, Quaternion.identity) as GameObject;
			enemies[i].name = "Enemy["+i+"]";
			
			enemies[i].tag = "Enemy";
			
			enemies[i].GetComponent<EnemyMove1>().restPoint = restPoint;
			enemies[i].GetComponent<EnemyMove1>().speed = speed;
			enemies[i].GetComponent<EnemyMove1>().goLeft = false;
			enemies[i].GetComponent<EnemyMove1>().goRight = false;
			enemies[i].GetComponent<EnemyMove1>().goForward = false;
			enemies[i].GetComponent<EnemyMove1>().stamina = stamina;
			enemies[i].GetComponent<EnemyMove1>().available = true;
			
			
			enemies[i].GetComponent<enemyBulletPool>().restPoint = bulletRestPoint;
			enemies[i].GetComponent<enemyBulletPool>().speed = speedOfBullets;
			
			enemyPos[i] = enemies[i].transform;
		}
		
		currentIndex = 0;
	}
	
	public void FixedUpdate () 
	{ 
		if(!blockSpawn && !pause) Spawn();
	}
	
	public void Spawn()
	{
		
		if(enemies[currentIndex].GetComponent<EnemyMove1>().available == true && blockSpawn == false)
		{
			
			blockSpawn = true;
			
			// With int bounds the upper value is excluded, so lanes run 0 to 14 for 15 quads. The
			// position below works out to enemyPos plus a quarter of the unit normal, a quarter
			// unit off the surface.
			enemyCurrentIndex = Random.Range(0,Planes1.enemyPos.Length);
			
			///fulhack här för att spelaren ska kunna döda fienden innan den träffar väggen
			
			enemyPos[currentIndex].position = enemyPositions[enemyCurrentIndex] - 0.25f * (enemyPositions[enemyCurrentIndex] - enemyRot[enemyCurrentIndex]);
			
			// Faces down the tube, so the enemy and its shots travel along the lane toward the player.
			enemyPos[currentIndex].rotation = Quaternion.identity;
			
			enemies[currentIndex].GetComponent<EnemyMove1>().goForward = true;
			
			enemies[currentIndex].GetComponent<EnemyMove1>().currentIndex = enemyCurrentIndex;
			
			
			StartCoroutine(Next());		
		}
		
		// The first branch sets blockSpawn, so this runs only for a busy slot, which Next skips
		// without spawning.
		if(enemies[currentIndex].GetComponent<EnemyMove1>().available == false && blockSpawn == false) 
			
		StartCoroutine(Next());		
	}
	
	public IEnumerator  Next () 
	{
		// With 15 enemies and lag 3, a given slot is tried again only after about 45 seconds of
		// attempts.
		if(currentIndex == nrOfEnemies-1)
		{
			currentIndex = 0; 
			yield return new WaitForSeconds(lag);
			blockSpawn = false;
			
		}
		else
		{
			currentIndex += 1; 
			yield return new WaitForSeconds(lag);
			blockSpawn = false;
		}
	}

	public void StopAll()
	{
		stop = true;
		for(int i = 0; i < nrOfEnemies; i++)
		{
			enemies[i].GetComponent<EnemyMove1>().StopAll();
			enemies[i].GetComponent<enemyBulletPool>().StopAll();
		}
	}
	
	public void Pause()
	{
		// FixedUpdate checks pause as well as blockSpawn, so spawning stays stopped even if a
		// pending Next clears blockSpawn during the pause.
		pause = true;
		blockSpawn = true;
		
		for(int i = 0; i < nrOfEnemies; i++)
		{
			enemies[i].GetComponent<EnemyMove1>().Pause();
			enemies[i].GetComponent<enemyBulletPool>().Pause();
		}
	}
	
	public void Unpause()
	{
		pause = false;
		blockSpawn = false;
		
		for(int i = 0; i < nrOfEnemies; i++)
		{
			enemies[i].GetComponent<EnemyMove1>().Unpause();
			enemies[i].GetComponent<enemyBulletPool>().Unpause();
		}
	}
	
	public IEnumerator ResetEnemies()
	{
		wave +=1;

		Message("Enemy\nupgrade");
		FXenemyUpgrade.play = true;

		
		// The upgrade lands 3 seconds after the message. lag drops to 2 at wave 2 and to 1.5 at
		// wave 4, and is otherwise left as it is.
		yield return new WaitForSeconds(3.0f);
		
		if(wave == 2) lag = 2.0f;
		
		if(wave == 4) lag = 1.5f;
		
		//Sjätte vågen förstör spelaren :(
		
		for(int i = 0; i < nrOfEnemies; i++)
		{
			// Each wave subtracts 0.3 from enemy speed and 0.9 from bullet speed; a bullet speed
			// of -3 becomes -3.9.
			enemies[i].GetComponent<EnemyMove1>().speed -= 0.3f;
			
			enemies[i].GetComponent<enemyBulletPool>().speed -= 0.9f;
		}
		
		// The pool's speeds step with its enemies', so the stored values keep every wave's upgrade.
		speed -= 0.3f;
		speedOfBullets -= 0.9f;
		Persist.enemySpeed = speed;
		Persist.enemyBulletSpeed = speedOfBullets;
	}
	
	public void Message(string newText)
	{
		text.dx = newText;
		text.play = true;	
	}
}

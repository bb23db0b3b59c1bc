/*
 * Keeps game-wide values in static fields that outlive scene loads, and copies them each
 * LateUpdate into instance fields so they can be viewed per object. Awake lets only one instance
 * become primary.
 */
using UnityEngine;

[System.Serializable]
public class Persist : MonoBehaviour
{
	public static int lives = 3;

	public int livesPub;

	public static int enemiesKilled;
	public int enemiesKilledPub;

	public bool primaryScript;
	
	public static float enemySpeed;
	public static float enemyBulletSpeed;

	public float enemySpeedPub;
	public float enemyBulletSpeedPub;

	public static bool skipTutorial;
	public static bool skipIntro;
	public bool skipTutorialPub;
	
	public static bool mute = false;
	public bool mutePub;
	
	public static float soundLevel;
	public float soundLevelPub;
	
	public void LateUpdate()
	{
		// Copies one way only, so editing the Pub fields on the object does not change the
		// statics.
		livesPub = lives;
		enemiesKilledPub = enemiesKilled;
		enemySpeedPub = enemySpeed;
		enemyBulletSpeedPub = enemyBulletSpeed;
		skipTutorialPub = skipTutorial;
		soundLevelPub = soundLevel;
	}
	
	public void Awake()
	{
			Persist[] persists = FindObjectsOfType(typeof(Persist)) as Persist[];
			
			bool find = false;
			
			// Every element is checked, as the search has no order; this one is not primary yet.
			for(int i = 0; i<persists.Length; i++)
				if(persists[i].primaryScript) find = true;
			
			// When a primary already exists this duplicate removes its own GameObject; otherwise
			// it marks itself primary.
			if(find) Destroy(gameObject);
			else primaryScript = true;
			
			DontDestroyOnLoad(this);
	}
}

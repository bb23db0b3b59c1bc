using UnityEngine;
using System.Collections;

/// <summary>
/// The game's director: one frame after start it plays the tutorial or the intro, and each frame
/// it answers the unpause and reset requests of the other scripts.
/// </summary>
[System.Serializable]
public class puppateer : MonoBehaviour
{
	public Intro intro;
	public enemyPool enemyPool;
	public bool playTutorial;
	public bool unpause;
	public static bool reset;

	public IEnumerator Start()
	{
		// A frame later Intro.Start has run and said whether the tutorial is due.
		yield return null;
		if (playTutorial)
		{
			StartCoroutine(intro.PlayTutorial());
		}
		else
		{
			intro.gameObject.active = true;
			StartCoroutine(intro.PlayIntro());
		}
	}

	public void Update()
	{
		if (unpause)
		{
			Unpause();
			unpause = false;
		}
		if (reset)
		{
			StartCoroutine(enemyPool.ResetEnemies());
			reset = false;
		}
	}

	public void Pause()
	{
		enemyPool.Pause();
	}

	public void Unpause()
	{
		enemyPool.Unpause();
	}
}

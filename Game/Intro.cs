/*
 * Shows on-screen messages through text and keeps the game frozen until Z is pressed. puppateer
 * pauses the game, then a coroutine steps through timed messages and ends by setting timeScale to
 * 0 and unpause. Update waits for Z, restores time, and sets Persist.skipTutorial so that later
 * runs of Start hide this object.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Intro : MonoBehaviour
{
	public text text;
	public puppateer puppateer;
	public float waitTime = 4;
	public bool unpause;
	public virtual  void Start()
	{
		if ( !Persist.skipTutorial ) 
		{
			puppateer.playTutorial =  true;
		}
		else
		{
			gameObject.active = false;
		}
	}
	
	public virtual  void Message( string newText )
	{
		this.text.dx = newText;
		this.text.play =  true;
	}
	public virtual  IEnumerator PlayTutorial()
	{
		puppateer.Pause();
		// WaitForSeconds runs on scaled time, so timeScale must be nonzero; four waits of 4 s take
		// 16 s.
		Time.timeScale = 1;
		Message( "Tutorial" );
		yield return new WaitForSeconds( waitTime );
		Message( "To move \nthe player" );
		yield return new WaitForSeconds( waitTime );
		Message( "Use\nLeft and right\narrow keys" );
		yield return new WaitForSeconds( waitTime );
		Message( "Use z key\nto shoot" );
		yield return new WaitForSeconds( waitTime );
		Message( "Press z key \nto Start" );
		Time.timeScale = 0;
		unpause = true;
	}
	
	public virtual  IEnumerator PlayIntro()
	{
		puppateer.Pause();
		// At half speed the one-second wait lasts two real seconds.
		Time.timeScale = 0.5f;
		Message( "Press z key \nto Start" );
		yield return new WaitForSeconds( 1 );
		Time.timeScale = 0;
		unpause = true;
	}
	
	public virtual  void Update()
	{
		if ( Input.GetKeyDown( KeyCode.Z ) && unpause )
		{
			Time.timeScale = 1;
			puppateer.unpause =  true;
			Persist.skipTutorial =  true;
			gameObject.active = false;
		}
	}
}

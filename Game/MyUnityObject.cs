/*
 * Keeps one persistent object that holds the player's identity from the hosting web page and
 * submits score and enemiesKilled through page JavaScript calls. Awake destroys duplicates, and
 * Start asks the page to load its API and call back OnKongregateAPILoaded on the object named
 * MyUnityObject.
 */
using UnityEngine;

[System.Serializable]
public class MyUnityObject : MonoBehaviour
{
	public bool isKongregate;
	public int userId;
	public string username = "Guest";
	public string gameAuthToken = "";
	public bool primaryScript;
	public int score;
	public int enemiesKilled;
	public virtual  void Awake()
	{
		var areWePrimary = false;
		// Every object found is checked, as the search has no order; this one is not primary yet. If
		// another is already primary, this duplicate is destroyed.
		var objects = UnityEngine.Object.FindObjectsOfType( typeof( MyUnityObject ) ) as MyUnityObject[];
		for ( int dwit = 0; dwit < objects.Length; dwit++ ) 
		{
			if ( objects[ dwit ].primaryScript )
			{
				areWePrimary =  true;
			}
		}
		if ( areWePrimary )
		{
			UnityEngine.Object.Destroy( gameObject );
		}
		else
		{
			primaryScript =  true;
		}
		UnityEngine.Object.DontDestroyOnLoad( this );
	}
	
	public virtual  void Start()
	{
		Application.ExternalEval( "if(typeof(kongregateUnitySupport) != \'undefined\'){" + " kongregateUnitySupport.initAPI(\'MyUnityObject\', \'OnKongregateAPILoaded\');" + "};" );
	}
	
	public virtual  void OnKongregateAPILoaded( object userInfoString )
	{
		isKongregate =  true;
		// Expects "id|name|token". A non-numeric id makes int.Parse throw, and fewer than three
		// parts throws IndexOutOfRangeException before the later fields are set.
		var userInfo = ( (string) userInfoString ).Split( '|' );
		userId = int.Parse( userInfo[ 0 ] );
		username =  userInfo[ 1 ];
		gameAuthToken =  userInfo[ 2 ];
	}
	
	public virtual  void AddStats()
	{
		Application.ExternalCall( "kongregate.stats.submit", "Score", score );
		Application.ExternalCall( "kongregate.stats.submit", "EnemiesKilled", enemiesKilled );
	}
	
}

/*
 * Drives one enemy across a row of lanes whose positions and look targets come from the shared
 * arrays on Planes1. FixedUpdate moves it forward while goForward holds and z is above 0, or
 * orbits it around center on axis while a side flag is set. OnTriggerEnter sets those flags when
 * the enemy touches lane colliders, the player or a player bullet. currentIndex is the enemy's
 * lane and is compared with playerOne.playerIndex to choose a turn direction. Start must run
 * first, as it fills the arrays and caches the transform.
 */
using UnityEngine;

[System.Serializable]
public class EnemyMove1 : MonoBehaviour
{
	public Vector3[] enemyPos;
	public Vector3[] enemyRot;
	public Vector3[] playerPos;
	public Vector3[] playerRot;
	public int playerIndex;
	public Vector3 offset;
	public float speed;
	public float rotSpeed;
	public int currentIndex;
	/// <summary>
	/// Cached in Start; every movement method uses it, so none may run before Start.
	/// </summary>
	private Transform thisTransform;
	public bool goLeft;
	public bool goRight;
	public bool goForward;
	public bool block;
	public bool stop;
	public bool playerIsLeft;
	public bool playerIsRight;
	public bool fire;
	/// <summary>
	/// Eight saved states for Pause and Unpause, in order goLeft, goRight, goForward, block, stop,
	/// playerIsLeft, playerIsRight, fire.
	/// </summary>
	public bool[] flags;
	public Vector3 axis;
	public Vector3 center;
	public Vector3 restPoint;
	public int stamina;
	public bool available = false;
	public virtual  void Start()
	{
		flags = new bool[8];
		for ( int i =  0; i < flags.Length; i++ )
		{
			flags[ i ] = false;
		}
		thisTransform = transform;
		goLeft = goRight = stop = false;
		enemyPos = Planes1.enemyPos;
		enemyRot = Planes1.enemyRot;
		playerPos = Planes1.playerPos;
		playerRot = Planes1.playerRot;
	}
	
	public virtual  void FixedUpdate()
	{
		if ( goForward )
		{
			if ( thisTransform.position.z > 0 )
			{
				moveForward();
				// fire is set only after the forward step, so if it starts false moveForward
				// cannot shoot until the next step.
				fire =  true;
			}
		}
		if ( goRight || goLeft )
		{
			// RotateAround takes degrees, so with rotSpeed 90 and a 0.02 s fixed step the enemy
			// turns 1.8 degrees each step.
			thisTransform.RotateAround( center, axis, Time.deltaTime * rotSpeed );
		}
	}
	public virtual  void moveForward()
	{
		thisTransform.Translate( 0, 0, Time.deltaTime * speed );
		available = false;
		// my index is the player index.
		if ( currentIndex == playerOne.playerIndex )
		{
			// Shooting needs the enemy on the player's lane and past z 10.
			if ( thisTransform.position.z > 10 && fire )
			{
				GetComponent<enemyBulletPool>().StartCoroutine( GetComponent<enemyBulletPool>().Fire( currentIndex ) );
			}
		}
	}
	public virtual  void OnTriggerEnter( Collider other )
	{
		if ( other.gameObject.CompareTag( "Player" ) )
		{
			currentIndex = playerOne.playerIndex;
			thisTransform.LookAt( playerRot[ currentIndex ] );
			// Snaps a quarter of the way beyond the lane point, away from its look target:
			// playerPos (0,0,4) and playerRot (0,0,0) give (0,0,5). Setting stop blocks the
			// bottom-collider branch below.
			thisTransform.position = playerPos[ currentIndex ] + 0.25f * ( playerPos[ currentIndex ] - playerRot[ currentIndex ] );
			goRight = goLeft = fire = false;
			stop = true;
		}
		else
		{
			// The !stop check keeps a parked or already turning enemy from starting a new turn
			// here.
			if ( other.gameObject.name == "BottomCollider[" + currentIndex + "]" && !stop )
			{
				goForward = false;
				AllignPos();
				// If the player is on the same lane, both side flags are cleared.
				CheckPlayerPos();
				if ( playerIsLeft )
				{
					GetRotateDataLeft();
					goRight = false;
					goLeft = true;
					stop = true;
				}
				if ( playerIsRight )
				{
					GetRotateDataRight();
					goRight = true;
					goLeft = false;
					stop = true;
				}
			}
			// Reaching the lane to the left ends the turn and drops currentIndex by one.
			if ( other.gameObject.name == "BottomCollider[" + (currentIndex - 1) + "]" )
			{
				goLeft = false;
				if ( currentIndex - 1 == 0 )
				{
					currentIndex = 0;
					thisTransform.LookAt( playerRot[ currentIndex ] );
					thisTransform.position = playerPos[ currentIndex ] + 0.25f * ( playerPos[ currentIndex ] - playerRot[ currentIndex ] );
					GetRotateDataRight();
					goRight = true;
					goLeft = false;
					stop = true;
					return;
				}
				currentIndex = currentIndex - 1;
				thisTransform.LookAt( playerRot[ currentIndex ] );
				thisTransform.position = playerPos[ currentIndex ] + 0.25f * ( playerPos[ currentIndex ] - playerRot[ currentIndex ] );
				CheckPlayerPos();
				if ( playerIsLeft )
				{
					GetRotateDataLeft();
					goRight = false;
					goLeft = true;
					stop = true;
				}
				if ( playerIsRight )
				{
					GetRotateDataRight();
					goRight = true;
					goLeft = false;
					stop = true;
				}
			}
			if ( other.gameObject.name == "BottomCollider[" + (currentIndex + 1) + "]" )
			{
				goRight = false;
				// The last lane has no right neighbour, so the enemy turns back left.
				if ( currentIndex + 1 == (playerPos.Length - 1) )
				{
					currentIndex = playerPos.Length - 1;
					thisTransform.LookAt( playerRot[ currentIndex ] );
					thisTransform.position = playerPos[ currentIndex ] + 0.25f * ( playerPos[ currentIndex ] - playerRot[ currentIndex ] );
					GetRotateDataLeft();
					goRight = false;
					goLeft = true;
					stop = true;
					return;
				}
				currentIndex = currentIndex + 1;
				thisTransform.LookAt( playerRot[ currentIndex ] );
				thisTransform.position = playerPos[ currentIndex ] + 0.25f * ( playerPos[ currentIndex ] - playerRot[ currentIndex ] );
				CheckPlayerPos();
				if ( playerIsLeft )
				{
					GetRotateDataLeft();
					goRight = false;
					goLeft = true;
					stop = true;
				}
				if ( playerIsRight )
				{
					GetRotateDataRight();
					goRight = true;
					goLeft = false;
					stop = true;
				}
			}
			// Checked on its own, whatever the lane branches above did.
			if ( other.gameObject.CompareTag( "playerBullet" ) )
			{
				GetComponent<enemySmokePool>().Explode();
				Rest();
			}
		}
	}
	/// <summary>
	/// Needs currentIndex of at least 1. center is the midpoint between this lane and the one to
	/// its left: lanes at x -2 and 2 give x 0.
	/// </summary>
	public virtual  void GetRotateDataLeft()
	{
		var prevIndex = currentIndex - 1;
		center = playerPos[ prevIndex ] - ( playerPos[ prevIndex ] - playerPos[ currentIndex ] ) * 0.5f;
		axis = new Vector3( 0, 0, - 1 );
	}
	/// <summary>
	/// Needs currentIndex + 1 to be a valid index into playerPos; center is the midpoint to the
	/// lane on the right.
	/// </summary>
	public virtual  void GetRotateDataRight()
	{
		var nextIndex = currentIndex + 1;
		center = playerPos[ nextIndex ] - ( playerPos[ nextIndex ] - playerPos[ currentIndex ] ) * 0.5f;
		axis = new Vector3( 0, 0, center.z + 1 );
	}
	public virtual  void CheckPlayerPos()
	{
		playerIndex = playerOne.playerIndex;
		// On the player's lane neither side is set, so no turn starts.
		playerIsLeft = playerIsRight = false;
		// Example: player on lane 1 and enemy on lane 3 gives playerIsLeft.
		if ( playerIndex < currentIndex )
		{
			playerIsLeft =  true;
			playerIsRight = false;
		}
		if ( playerIndex > currentIndex )
		{
			playerIsLeft = false;
			playerIsRight =  true;
		}
	}
	public virtual  void AllignPos()
	{
		// Unlike the trigger snaps, this places the enemy a quarter of the way toward its look
		// target: (0,0,4) and (0,0,0) give (0,0,3).
		thisTransform.position = playerPos[ currentIndex ] - 0.25f * ( playerPos[ currentIndex ] - playerRot[ currentIndex ] );
		thisTransform.LookAt( playerRot[ currentIndex ] );
	}
	public virtual  void GoRight()
	{
		// The pivot is computed before currentIndex changes, so it lies between the old and new
		// lanes.
		GetRotateDataRight();
		currentIndex = currentIndex + 1;
		goRight = true;
	}
	public virtual  void GoLeft()
	{
		GetRotateDataLeft();
		currentIndex = currentIndex - 1;
		goLeft = true;
	}
	public virtual  void Rest()
	{
		thisTransform.position = restPoint;
		goLeft = goRight = goForward = block = stop = playerIsLeft = playerIsRight = false;
		// available marks the enemy as ready for reuse, while StopAll leaves it false.
		available = true;
	}
	public virtual  void StopAll()
	{
		thisTransform.position = restPoint;
		goLeft = goRight = goForward = block = stop = playerIsLeft = playerIsRight = false;
		available = false;
	}
	public virtual  void Pause()
	{
		if ( goLeft )
		{
			flags[ 0 ] = true;
		}
		if ( goRight )
		{
			flags[ 1 ] = true;
		}
		if ( goForward )
		{
			flags[ 2 ] = true;
		}
		if ( block )
		{
			flags[ 3 ] = true;
		}
		if ( stop )
		{
			flags[ 4 ] = true;
		}
		if ( playerIsLeft )
		{
			flags[ 5 ] = true;
		}
		if ( playerIsRight )
		{
			flags[ 6 ] = true;
		}
		if ( fire )
		{
			flags[ 7 ] = true;
		}
		// Clearing the flags halts FixedUpdate movement until Unpause restores them.
		goLeft = goRight = goForward = block = stop = playerIsLeft = playerIsRight = false;
	}
	public virtual  void Unpause()
	{
		if ( flags[ 0 ] )
		{
			goLeft =  true;
		}
		if ( flags[ 1 ] )
		{
			goRight =  true;
		}
		if ( flags[ 2 ] )
		{
			goForward =  true;
		}
		if ( flags[ 3 ] )
		{
			block =  true;
		}
		if ( flags[ 4 ] )
		{
			stop =  true;
		}
		if ( flags[ 5 ] )
		{
			playerIsLeft =  true;
		}
		if ( flags[ 6 ] )
		{
			playerIsRight =  true;
		}
		if ( flags[ 7 ] )
		{
			fire =  true;
		}
		// Pause only ever sets flags to true, so without this reset a state saved once would be
		// restored on every later Unpause.
		for ( int i =  0; i < flags.Length; i++ )
		{
			flags[ i ] = false;
		}
	}
}

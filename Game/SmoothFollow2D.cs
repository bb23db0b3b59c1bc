using UnityEngine;

/// <summary>
/// Moves the camera toward the current player segment without changing its depth.
/// </summary>
[System.Serializable]
public class SmoothFollow2D : MonoBehaviour
{
	
	public Vector3 target;
	
	public int smoothTime = 1;
	
	private Transform thisTransform;
	
	private Vector3 velocity;
	
	public Vector3[] playerPos;
	
	public Vector3[] offset;
	
	/// <summary>
	/// 0 places the target on the wall midpoint and 1 one normal-length away, at the playerRot
	/// point.
	/// </summary>
	public float height;//should be between 0 and 1
	
	public int playerIndex;


	public void Start()
	{
		thisTransform = transform;

		// These share the static Planes1 arrays, so Planes1.Awake must have run first.
		offset = Planes1.playerRot;
		playerPos = Planes1.playerPos;
	}
	
	
	
	
	public void LateUpdate()
	{
		playerIndex = playerOne.playerIndex;
		
		
		target = playerPos[playerIndex] + height*(offset[playerIndex]-playerPos[playerIndex]);
		
		// Keeps the camera's own z so that only x and y follow.
		target.z = thisTransform.position.z;
		
		thisTransform.position = Vector3.SmoothDamp(thisTransform.position, target, ref velocity, smoothTime);
		
	}
}

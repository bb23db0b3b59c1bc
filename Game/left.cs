using UnityEngine;

/// <summary>
/// Moves this object to the left marker that player_2 sets.
/// </summary>
public class left : MonoBehaviour {
    public float leftRot;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Reads a static field, so it shows the most recent value written by any player_2.
        this.transform.position = player_2.leftPos;
	}
}

using UnityEngine;

public class right : MonoBehaviour {
    public Vector3 test;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        this.transform.position = player_2.rightPos;
	}
}

/*
 * Spins this object around point and axis at speed degrees per second, and puts it on gradient's
 * fxLayer.
 */
using UnityEngine;

public class rotate : MonoBehaviour {
    public Vector3 point;
    public Vector3 axis;
    public float speed;

    public rotate()
    {
        speed = 40;
    }

    void Start ()
    {
        gameObject.layer = gradient.fxLayer;
    }
	
	void Update ()
    {
        transform.RotateAround(point, axis, speed * Time.deltaTime);
	}
}

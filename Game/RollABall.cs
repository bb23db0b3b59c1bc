using System;
using UnityEngine;
 
[RequireComponent(typeof(Rigidbody))]
	[Serializable]
	public class RollABall : MonoBehaviour
	{
		public  Vector3 tilt = Vector3.zero;
		public float speed;
		private float circ;
		private Vector3 previousPosition;
		void Start ()
		{
			// This assumes a sphere, with circumference taken from the x extent. A radius of 0.5
			// gives about 3.14.
			circ = 2.0f*Mathf.PI*collider.bounds.extents.x;
			previousPosition = transform.position;
		}
		void Update ()
		{
			// Create a tilt variable from both horizontal and vertical inputs
			tilt.x = -Input.acceleration.y;
			// The device's y tilt drives world x, and its x tilt drives z.
			tilt.z = Input.acceleration.x;
			
			// Add a accelerating force to the sphere
			rigidbody.AddForce(tilt * speed * Time.deltaTime);
			
		}
		void LateUpdate ()
		{
			var delta = transform.position - previousPosition;
			// The axis lies flat and at right angles to the travel. Vertical motion causes no
			// spin.
			delta = new Vector3(delta.z, 0, -delta.x);
			// One circumference travelled gives 360°, so moving 3.14 with radius 0.5 makes one
			// full turn.
			transform.Rotate (delta / circ * 360, Space.World);
			previousPosition = transform.position;
		}
}

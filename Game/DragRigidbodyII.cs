/*
 * Lets the mouse drag rigidbodies: a press raycasts from the main camera and joins a hit
 * non-kinematic body by a hinge to a kinematic helper object. A coroutine then moves the helper
 * along the mouse ray, at the hit distance, until the left button is released, with the body's
 * drag raised meanwhile and restored afterwards.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
                                                          
public class DragRigidbodyII : MonoBehaviour  {
	public float spring = 50.0f;
	public float damper = 5.0f;
	public float drag = 10.0f;
	public float angularDrag = 5.0f;
	public float distance = 0.2f;
	private HingeJoint myhingeJoint;	

	 public void OnMouseDown () {
		 Camera camera = Camera.main; 
		 RaycastHit hit;
	
		 if (!Physics.Raycast (camera.ScreenPointToRay (Input.mousePosition), out hit, 10000))
			 return;
		 if (!hit.rigidbody || hit.rigidbody.isKinematic)
			 return;	

		 // The helper is made once and reused for later drags; being kinematic, it moves only when
		 // its position is set.
		 if (!myhingeJoint) {
			 GameObject go = new GameObject("Rigidbody dragger");
		 	Rigidbody body = go.AddComponent<Rigidbody>();
			 myhingeJoint= go.AddComponent<HingeJoint>();
			 body.isKinematic = true;
		 }
	
		 myhingeJoint.transform.position = hit.point;

		Vector3 anchor=transform.TransformDirection(hit.rigidbody.centerOfMass) + hit.rigidbody.transform.position;
		anchor= myhingeJoint.transform.InverseTransformPoint(anchor) ;
		myhingeJoint.anchor = anchor;

		// JointSpring is a struct, so it is read, edited and written back to take effect.
		JointSpring jointSpring = myhingeJoint.spring;
		jointSpring.spring = spring;
		jointSpring.damper = damper;
		jointSpring.targetPosition = distance;
		myhingeJoint.spring = jointSpring;
		myhingeJoint.connectedBody = hit.rigidbody;
		
		// Passes the hit distance so the body stays that far from the camera; inside DragObject
		// this parameter hides the distance field.
		StartCoroutine ("DragObject", hit.distance);
	 }



	 public IEnumerator DragObject (float distance) {
		 float oldDrag = myhingeJoint.connectedBody.drag;
		 float oldAngularDrag = myhingeJoint.connectedBody.angularDrag;
		 myhingeJoint.connectedBody.drag = drag;
		 myhingeJoint.connectedBody.angularDrag = angularDrag;
		 Camera mainCamera = FindCamera();
		 while (Input.GetMouseButton (0)) {
			 Ray ray = mainCamera.ScreenPointToRay (Input.mousePosition);

			 myhingeJoint.transform.position = ray.GetPoint (distance);
			 yield return null;
		 }
		 
		 // The old drags are restored only if the body still exists; clearing connectedBody frees
		 // it, while the helper stays for the next drag.
		 if (myhingeJoint.connectedBody) {
			 myhingeJoint.connectedBody.drag = oldDrag;
			 myhingeJoint.connectedBody.angularDrag = oldAngularDrag;
			 myhingeJoint.connectedBody = null;
		 }
	 }
	 
	 public Camera FindCamera () {
		 if (camera) 
			 return camera; 
		
		 else 
			 return Camera.main;
	 }
	

	
}

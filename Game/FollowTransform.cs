/*
 * Each frame, snaps this object to a target's position and, when faceForward is set, to its
 * forward direction.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour {
	
	public Transform targetTransform;
	
		
	public bool faceForward;

	private Transform thisTransform;

	void Start()
	{
		thisTransform=transform;
	}


	void Update () 
	{	
		thisTransform.position=targetTransform.position;	
		if(faceForward){thisTransform.forward=targetTransform.forward;}
	}
}

/*
 * Draws a vertical vector line from (0,-2,0) to (0,2,0), sets it up on this object, and randomly
 * shortens the object's y scale.
 */
using UnityEngine;
using System;

[System.Serializable]
public	class vLine : MonoBehaviour 
 {
	public Material lineMaterial;
	public float lineWidth;
	public VectorLine myLine;
		
	public void Start () 
	{
		Vector.SetCamera();
		
		Vector3[] linePoints = new Vector3[ 2];
		
		linePoints[0]= new Vector3(0,-2,0);
		linePoints[1]= new Vector3(0,2,0);
		
		myLine = new VectorLine("myLine",linePoints ,lineMaterial,lineWidth);
		VectorManager.useDrawLine3D = true;
		VectorManager.ObjectSetup(gameObject, myLine)	;
 		// A y scale of 1 ends up between 0.5 and 1.
 		transform.localScale += new Vector3(0,UnityEngine.Random.Range(-0.5f,0f),0);
		Vector.SetLayer(myLine,0);
	}			
 }

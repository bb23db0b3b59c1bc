/*
 * Places four anchor markers at the corners of a rectangle around patchCenter and eight control
 * markers at fixed spots, then draws one Bézier curve per rectangle edge through them with the
 * vector-line library. Pressing r destroys the markers and builds everything again. Curves are
 * stored in lines through counter, which DrawBezierPatch resets and MakeCurve advances.
 */
using UnityEngine;

[System.Serializable]
public class simpleBezierPatch : MonoBehaviour  {
	public GameObject myPrefab;
	public Vector3[] patchCorners;
	public Vector3[] patchPoints;
	public float patchLength = 1;
	public float patchWidth = 1;
	public int widthSegments = 1;
	public int lengthSegments = 1;
	public int nrOfVertices;
	public Vector3[] m2dVertices;
	public Vector3 patchCenter;
 	public GameObject[] anchorPoints;
 	public GameObject[] controlPoints;
	public Vector3[] controlPointsPos;
 	public Vector3[] curvePointsLV;
	public int segments = 50;
	public float lineWidth;
	public VectorLine lineLV;
	public Material lineMaterial;
	public Vector3[] linePoints;
	public Vector3[] curvePoints; 
	public VectorLine[] lines;
	public int counter;

	public void Start () {
		Vector.SetCamera();
		VectorManager.useDrawLine3D = true;
		// Fixed at four entries; each build counts from 0 again, so an "r" press refills them.
		lines = new VectorLine[4];
		
		DrawBezierPatch();

	}

	public void Update () {
		if (Input.GetKeyDown("r"))
			DrawBezierPatch();
		UpdateCurves();

	}

   	public void DrawBezierPatch () {
		counter = 0;
      		// Corners run bottom-left, top-left, top-right, bottom-right at z 0; a center at the
      		// origin with width 2 and length 1 gives x of -1 or 1 and y of -0.5 or 0.5.
      		patchCorners = new Vector3[] {new Vector3(patchCenter.x-0.5f*patchWidth,patchCenter.y-0.5f*patchLength,0),
				      new Vector3(patchCenter.x-0.5f*patchWidth,patchCenter.y+0.5f*patchLength,0),
				      new Vector3(patchCenter.x+0.5f*patchWidth,patchCenter.y+0.5f*patchLength,0), 
				      new Vector3(patchCenter.x+0.5f*patchWidth,patchCenter.y-0.5f*patchLength,0)};	

		// A rebuild replaces the markers, so the previous build's ones go.
		if (anchorPoints != null) foreach (GameObject point in anchorPoints) Destroy(point);
		if (controlPoints != null) foreach (GameObject point in controlPoints) Destroy(point);
		anchorPoints = new GameObject[4];	
		for (int i= 0;i<4;i++){
			// Renaming the prefab before each clone gives the clones numbered names.
			myPrefab.name="Anchor Point"+i;
			anchorPoints[i] = (GameObject)Instantiate(myPrefab, patchCorners[i], transform.rotation);		
     		}

      		// There are two controls per edge, in the order of the edges below: left at x -1.5,
      		// top at y 1.5, right at x 1.5, bottom at y -1.5; they ignore patchCenter and the
      		// patch size.
      		controlPointsPos = new Vector3[] {new Vector3(-1.5f,-0.5f,0),  new Vector3(-1.5f,0.5f,0), new Vector3(-0.5f,1.5f,0), new Vector3(0.5f,1.5f,0),
				      new Vector3(1.5f, 0.5f,0),new Vector3(1.5f,-0.5f,0), new Vector3(-0.5f,-1.5f,0),new Vector3(0.5f,-1.5f,0)};	


		controlPoints = new GameObject[8];
		for (int j= 0;j<8;j++){
			myPrefab.name="Control Point"+j;
			controlPoints[j] = (GameObject)Instantiate(myPrefab, controlPointsPos[j], transform.rotation);
     		}

		// Edges go from anchor 0 to 1 to 2 to 3 and back to 0, so the four curves close the
		// outline.
		MakeCurve("lineLV",anchorPoints[0],controlPoints[0],anchorPoints[1],controlPoints[1]);
		MakeCurve("lineTH",anchorPoints[1],controlPoints[2],anchorPoints[2],controlPoints[3]);
		MakeCurve("lineRV",anchorPoints[2],controlPoints[4],anchorPoints[3],controlPoints[5]);
		MakeCurve("lineBH",anchorPoints[3],controlPoints[6],anchorPoints[0],controlPoints[7]);

    	}

	/// <summary>
	/// The line is a curve of segments + 1 points from a0 to a1, bent by the controls c0 and c1.
	/// </summary>
	public void MakeCurve(string curveName,GameObject a0,GameObject c0,GameObject a1,GameObject c1){
		Vector3[] linePoints = new Vector3[] {a0.transform.position, c0.transform.position, a1.transform.position, c1.transform.position};
		Vector3[] curvePoints = new Vector3[segments + 1];
		// segments + 1 points make a continuous curve, which MakeCurveInLine fills.
		VectorLine lineLV = new VectorLine(curveName,curvePoints, lineMaterial, lineWidth, 0, LineType.Continuous, Joins.None);
		Vector.MakeCurveInLine(lineLV, linePoints[0], linePoints[1], linePoints[2], linePoints[3], segments);
		VectorManager.ObjectSetup(gameObject,lineLV);
	       	Vector.SetLayer(lineLV,0);
		// Four MakeCurve calls per build fill exactly the four slots of lines.
		lines[counter]=lineLV;
		counter=counter+1;

		
	}

	public void UpdateCurves() {
				
	}


}

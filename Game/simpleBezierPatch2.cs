/*
 * Lays out a grid of anchor markers over a patch centred on the origin, joins neighbouring anchors
 * with curves from the vector-line library, and each frame refits 24 stored lines to anchor pairs.
 * Each curve gets each of its two anchors twice, as end point and as its own control, so its
 * points lie on the straight segment between them. Pressing r destroys the anchors and rebuilds;
 * counter, reset by DrawBezierPatch and advanced by MakeCurve, picks the slot in lines. The fixed
 * indices, up to 15, suit the default grid of 3 by 3 segments, which has 16 anchors.
 */
using UnityEngine;

[System.Serializable]
public class simpleBezierPatch2 : MonoBehaviour  {
	public GameObject anchor;
	public GameObject control;
	public int segments = 50;
	public float lineWidth;
	public Material lineMaterial;
	public Vector3[] patchCorners;
	public Vector3[] patchPoints;
	public float patchLength = 1;
	public float patchWidth = 1;
	public int widthSegments = 3;
	public int lengthSegments = 3;
	public int nrOfVertices;
	public Vector3[] m2dVertices;
	public int nrOfControlPoints;
 	public GameObject[] anchorPoints;
 	public GameObject[] controlPoints;
	public Vector3[] controlPointsPos;
	public Vector3[] linePoints;
	public Vector3[] curvePoints;
	public VectorLine[] lines;
	public int counter;

	public void Start () {
		Vector.SetCamera();
		VectorManager.useDrawLine3D = true;
		// 24 slots match exactly the 24 MakeCurve calls per build; each build counts from 0 again.
		lines = new VectorLine[24];

		DrawBezierPatch();
	}

	public void Update () {
		if (Input.GetKeyDown("r"))
			DrawBezierPatch();

		// Horizontal pairs come first: lines[r*3+i] is refitted to anchors 4r+i and 4r+i+1, so r 1
		// and i 2 give lines[5] on anchors 6 and 7.
		for (int i=0; i<3; i++){			
			UpdateCurve(lines[i],anchorPoints[i],anchorPoints[i],anchorPoints[i+1],anchorPoints[i+1]);
			UpdateCurve(lines[i+3],anchorPoints[i+4],anchorPoints[i+4],anchorPoints[i+5],anchorPoints[i+5]);	
			UpdateCurve(lines[i+6],anchorPoints[i+8],anchorPoints[i+8],anchorPoints[i+9],anchorPoints[i+9]);		
			UpdateCurve(lines[i+9],anchorPoints[i+12],anchorPoints[i+12],anchorPoints[i+13],anchorPoints[i+13]);
			
			// For vertical pairs, lines[12+m] is refitted to anchors m and m+4 for m from 0 to 11,
			// for example lines[15] on anchors 3 and 7.
			UpdateCurve(lines[i+12],anchorPoints[i],anchorPoints[i],anchorPoints[i+4],anchorPoints[i+4]);
			UpdateCurve(lines[i+15],anchorPoints[i+3],anchorPoints[i+3],anchorPoints[i+7],anchorPoints[i+7]);	
			UpdateCurve(lines[i+18],anchorPoints[i+6],anchorPoints[i+6],anchorPoints[i+10],anchorPoints[i+10]);		
			UpdateCurve(lines[i+21],anchorPoints[i+9],anchorPoints[i+9],anchorPoints[i+13],anchorPoints[i+13]);
		}
	}
	
   	public void DrawBezierPatch () {
		counter = 0;
		// Computed before the segment counts are checked; the fallback below sets it again.
		nrOfVertices= (widthSegments + 1) * ( lengthSegments +1);
		//don't use more than 64999 Vertices in Unity, else ERROR
		if (nrOfVertices > 64999) 
			Debug.Log("Please specify less segments, (widthSegments + 1) * ( lengthSegments +1) must be smaller than 65000");
		else{

			if (widthSegments < 1 || lengthSegments < 1){
				Debug.Log("Please specify a number bigger than 0 for width and length segments");
				// Falls back to the default grid, which the curves below are drawn on.
				widthSegments = 3;
				lengthSegments = 3;
				nrOfVertices = (widthSegments + 1) * (lengthSegments + 1);
			}

			m2dVertices = new Vector3[nrOfVertices];

			float startX = (patchWidth * -0.5f);
			float startY = (patchLength * -0.5f);
			float segWidth = patchWidth / 3;
			float segHeight = patchLength / 3;		
			// With patchWidth 1 and 3 segments the spacing is 1/3 from startX -0.5, so the columns
			// sit at x -0.5, -1/6, 1/6 and 0.5.
			float segWidth2 = patchWidth / widthSegments;
			float segLength2 = patchLength / lengthSegments;

			//mesh
			int ct = 0;
			int p = 0;
			// A rebuild replaces the anchors, so the previous build's ones go.
			if (anchorPoints != null) foreach (GameObject point in anchorPoints) Destroy(point);
			// There is one anchor per grid vertex, numbered row by row as j*(widthSegments+1)+i.
			anchorPoints = new GameObject[nrOfVertices];
	
			//2 sides per plane, 4 planes in total
			nrOfControlPoints = 2*((widthSegments)*(widthSegments+1) + (lengthSegments)*(lengthSegments+1));
			// With 3 by 3 segments this gives 2*(3*4+3*4) = 48 slots.
			controlPoints = new GameObject[ nrOfControlPoints];
			controlPointsPos = new Vector3[ nrOfControlPoints];

			for (int j = 0; j < (lengthSegments  + 1); j++){
				for (int i = 0; i < (widthSegments + 1); i++){
					m2dVertices[ct].x= (startX + i * segWidth2);
					m2dVertices[ct].y = (startY + j * segLength2);
					// The template is renamed before each clone, so the clones carry their grid
					// index.
					anchor.name="Anchor Point "+ct;
					// The grid coordinates are used directly as positions, at z 0, with this
					// object's rotation.
					anchorPoints[ct] = (GameObject)Instantiate(anchor, m2dVertices[ct], transform.rotation);
					ct=ct+1;
				}	
			}	

			for(int k=0;k<3;k++){		
				MakeCurve("line"+k,anchorPoints[k],anchorPoints[k],anchorPoints[k+1],anchorPoints[k+1]);
				MakeCurve("line"+(k+3),anchorPoints[k+4],anchorPoints[k+4],anchorPoints[k+5],anchorPoints[k+5]);
				MakeCurve("line"+(k+6),anchorPoints[k+8],anchorPoints[k+8],anchorPoints[k+9],anchorPoints[k+9]);
				MakeCurve("line"+(k+9),anchorPoints[k+12],anchorPoints[k+12],anchorPoints[k+13],anchorPoints[k+13]);
			
				MakeCurve("line"+(k+12),anchorPoints[k],anchorPoints[k],anchorPoints[k+4],anchorPoints[k+4]);
				MakeCurve("line"+(k+15),anchorPoints[k+3],anchorPoints[k+3],anchorPoints[k+7],anchorPoints[k+7]);
				MakeCurve("line"+(k+18),anchorPoints[k+6],anchorPoints[k+6],anchorPoints[k+10],anchorPoints[k+10]);
				MakeCurve("line"+(k+21),anchorPoints[k+9],anchorPoints[k+9],anchorPoints[k+13],anchorPoints[k+13]);
			}

		}
    	}

	public void MakeCurve(string curveName,GameObject a0,GameObject c0,GameObject a1,GameObject c1){
		Vector3[] linePoints = new Vector3[] {a0.transform.position, c0.transform.position, a1.transform.position, c1.transform.position};
		Vector3[] curvePoints = new Vector3[segments + 1];
		// segments + 1 points make a continuous curve, which MakeCurveInLine fills.
		VectorLine lineLV = new VectorLine(curveName,curvePoints, lineMaterial, lineWidth, 0, LineType.Continuous, Joins.None);
		Vector.MakeCurveInLine(lineLV, linePoints[0], linePoints[1], linePoints[2], linePoints[3], segments);
		VectorManager.ObjectSetup(gameObject,lineLV);
	       	Vector.SetLayer(lineLV,0);
		lines[counter]=lineLV;
		counter=counter+1;
		
	}

	/// <summary>
	/// Fills the line again from the anchors' and controls' current positions, so anchors moved at
	/// runtime move the lines.
	/// </summary>
	public void UpdateCurve(VectorLine line,GameObject a0,GameObject c0,GameObject a1,GameObject c1) {
		Vector3[] linePoints = new Vector3[] {a0.transform.position, c0.transform.position, a1.transform.position, c1.transform.position};		
		Vector.MakeCurveInLine(line, linePoints[0], linePoints[1], linePoints[2], linePoints[3], segments);
	}
}

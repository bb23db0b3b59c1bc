using UnityEngine;


[System.Serializable]
public class polygons : MonoBehaviour {
	public float planeWidth = 1;
	public float planeLength = 1;
	public int widthSegments = 1;
	public int lengthSegments = 1;
	public int t;
	public int nrOfTriangleIndices;
	public int nrOfVertices;
	public Vector3[] m2dVertices;
	public int[] mTriangles;


	public void Start () {
		makePoly();
	}
 	public void makePoly () {
		
		//don't use more than 64999 vertices, else Unity Error
		nrOfVertices = (widthSegments + 1) * ( lengthSegments +1);
		if (nrOfVertices > 64999) 
			Debug.Log("Please specify less segments, (widthSegments + 1) * ( lengthSegments +1) must be smaller than 65000");
		else if	(widthSegments < 1 || lengthSegments < 1)
			Debug.Log("Please specify a number bigger than 0 for width and length segments");
		else{
			nrOfTriangleIndices= widthSegments*lengthSegments*6;
			mTriangles=new int [nrOfTriangleIndices];	

			m2dVertices = new Vector3[nrOfVertices];
		
			// Subtracting half the size centres the grid on the origin; x uses planeWidth and y
			// uses planeLength.
			float halfHeight= planeWidth*0.5f;
			float halfDepth= planeLength*0.5f;
			float segWidth = planeWidth / widthSegments;
			float segLength = planeLength / lengthSegments;		

			int counter = 0;
			int p = 0;
			for (int j = 0; j < (lengthSegments + 1); j++){
				for (int i = 0; i < (widthSegments+ 1); i++){
					//2dMesh that we need to create again at the end, because Unity doesn't clear up unused Vertices
					m2dVertices[counter].y = (j * segLength) - halfDepth;
					m2dVertices[counter].x = (i * segWidth) - halfHeight;
					counter=counter+1;

					//the index to specify which vertices and in which order the triangle will be drawn
					t = j * (widthSegments + 1) + i;
					// Only vertices that start a cell emit triangles, so p ends exactly at
					// nrOfTriangleIndices.
					if (j < lengthSegments && i < widthSegments){
						mTriangles[p] = t;
						mTriangles[p + 1] = t + widthSegments + 1;
						mTriangles[p + 2] = t + 1;
						mTriangles[p + 3] = t + 1;
						mTriangles[p + 4] = t + 1 + widthSegments;
						mTriangles[p + 5] = t + 2 + widthSegments;						
						p = p + 6;
					}
				}		
			}
		}
	}
}

using UnityEngine;


[System.Serializable]
public class makeSegmentedQuadOptimized : MonoBehaviour {
	public float planeWidth = 1;
	public float planeLength = 1;
	public int widthSegments = 1;
	public int lengthSegments = 1;
	public bool twoSides;
	public Material useMaterial;
	public int nrOfTriangleIndices;
	public int nrOfVertices;
	public Vector3[] m2dVertices;
	public int[] mTriangles;

	private Mesh mesh;
	private Vector2[] uvs;

	public void Start () {
		this.gameObject.AddComponent(typeof(MeshFilter));
	 	this.gameObject.AddComponent(typeof(MeshRenderer));

		mesh = GetComponent<MeshFilter>().mesh;
		this.gameObject.renderer.material = useMaterial;

		DrawMesh();

	}
 	public void Update () {

		if (Input.GetKeyDown("r"))
			DrawMesh();
	}

	public void DrawMesh(){ 		
	//don't use more than 64999 vertices, else Unity Error
	nrOfVertices = (widthSegments + 1) * ( lengthSegments +1);
		if (nrOfVertices > 64999) 
			Debug.Log("Please specify less segments, (widthSegments + 1) * ( lengthSegments +1) must be smaller than 65000");
		else if	(widthSegments < 1 || lengthSegments < 1)
			Debug.Log("Please specify a number bigger than 0 for width and length segments");
		else{
			// Each cell is two triangles, 6 indices; two-sided cells add the reversed pair, 12
			// indices. Example: 2x3 cells one-sided gives 36.
			if (twoSides)
				nrOfTriangleIndices= widthSegments*lengthSegments*12;
			else
				nrOfTriangleIndices= widthSegments*lengthSegments*6;
		
			mTriangles=new int [nrOfTriangleIndices];			
			m2dVertices = new Vector3[nrOfVertices];
			uvs = new Vector2 [nrOfVertices];		
	
			// Starting at minus half the size centres the grid, so a width of 1 spans -0.5 to 0.5.
			float startX = (planeWidth * -0.5f);
			float startY = (planeLength * -0.5f);
			float segWidth = planeWidth / widthSegments;
			float segLength = planeLength / lengthSegments;
	
			//mesh
			int ct = 0;
			int p = 0;
			for (int j = 0; j < (lengthSegments + 1); j++){		
				for (int i = 0; i < (widthSegments+ 1); i++){
					//2dMesh that we need to create again at the end, because Unity doesn't clear up unused Vertices
					//left over Vertices will cause problems with BoxCollider2D while calculating contact points
					//and with the assignment of ridigBodys2D 					
					//We will create a specific number vertices (widthSegments + 1) * ( lengthSegments +1) earlier
					m2dVertices[ct].x = (startX + i * segWidth);
					// U follows x directly and V is always 0, so textures only vary along the
					// width.
					uvs[ct].x=m2dVertices[ct].x;
					uvs[ct].y=0;
					m2dVertices[ct].y = (startY + j * segLength);
					ct=ct+1;
		
					//the index to specify which vertices and in which order the triangle will  be drawn
					int index= j * (widthSegments + 1)+ i;
					// The last row and column only add vertices; cells exist only up to
					// lengthSegments by widthSegments.
					if (j < lengthSegments && i < widthSegments){		
						mTriangles[p] = index;
						mTriangles[p + 1] = index + widthSegments + 1;
						mTriangles[p + 2] = index + 1;
						mTriangles[p + 3] = index + 1;
						mTriangles[p + 4] = index + 1 + widthSegments;
						mTriangles[p + 5] = index + 2 + widthSegments;
						p = p + 6;
						if(twoSides){
							mTriangles[p] = index ;
							mTriangles[p + 1] = index + 1;
							mTriangles[p + 2] = index + widthSegments + 1;
							mTriangles[p + 3] = index + 1 + widthSegments;
							mTriangles[p + 4] = index + 1;
							mTriangles[p + 5] = index + 2 + widthSegments;
							p = p + 6;
						}
					}
				}		
			}
		
			// Clear before assigning so the new triangle indices are never checked against a
			// smaller old vertex array.
			mesh.Clear();
			mesh.vertices = m2dVertices;
			mesh.RecalculateBounds();
			mesh.uv = uvs;	
			mesh.vertices = m2dVertices;	
			mesh.triangles = mTriangles;
			mesh.RecalculateNormals();
		}
	}
}

using UnityEngine;

/// <summary>
/// Builds the wall mesh straight from LevelOne.linePoints, with six points per segment.
/// </summary>
[System.Serializable]
public class PlanesOrig : MonoBehaviour
{
	
	public Mesh mesh;
	public Material useMaterial;
	
	public UnityScript.Lang.Array quadTriangles;
	public UnityScript.Lang.Array quadTriangles2;

	public UnityScript.Lang.Array temp;
	
	
	public void Start()
	{
		
		//set start variables
		
		quadTriangles = new UnityScript.Lang.Array();
		temp = new UnityScript.Lang.Array();
		
		
		
		Vector3[] points = LevelOne.linePoints;
		this.gameObject.AddComponent("MeshFilter");
		this.gameObject.AddComponent("MeshRenderer");
		mesh = this.GetComponent<MeshFilter>().mesh;
		this.gameObject.renderer.material = useMaterial;
		
		mesh.Clear();
		
		// Vertices are used as given, so the hard-coded indices below expect at least 90 points.
		mesh.vertices = points;
		
		//Creats new List with UVs. Btw need this so the texture doesn't go boldelboom
		Vector2[] uvs = new Vector2[mesh.vertices.Length];
		int i;
		for(i = 0; i<uvs.Length;i++)
			uvs[i] = new Vector2(mesh.vertices[i].x,mesh.vertices[i].z);
		mesh.uv = uvs;
		
		//Flyt dem triangles in
		// Stops before the closing block, which the triangles pushed after the loop close.
		for(i = 0; i<points.Length - 12; i+=6)
		{
			
			quadTriangles.Push(i+11);
			quadTriangles.Push(i+6);
			quadTriangles.Push(i);
			
			quadTriangles.Push(i+5);
			quadTriangles.Push(i+11);
			quadTriangles.Push(i);
		}
		
		// Closes the last segment inside its own block (84, 86, 88, 89) because no block follows
		// it.
		quadTriangles.Push(88);
		quadTriangles.Push(86);
		quadTriangles.Push(84);

		quadTriangles.Push(89);
		quadTriangles.Push(88);
		quadTriangles.Push(84);

		
		mesh.triangles = (int[])quadTriangles.ToBuiltin(typeof(int));
		mesh.RecalculateNormals();
	}
}

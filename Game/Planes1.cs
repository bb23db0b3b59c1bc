/*
 * Builds a mesh at runtime from a fixed open outline of 15 segments, each drawn from z 0 to z 20
 * as one flat quad. It then fills static arrays of lane points that other components read. Awake
 * fills the per-quad corner lists, turns them into vertices, triangles, normals and UVs, and then
 * calls CalculateMiddle, which reads those normals. Each call replaces the static arrays, and all
 * instances share them.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Planes1 : MonoBehaviour
{

	public Mesh mesh;
	public Material useMaterial;
	public List<int> quadTriangles;
	public int[] quadTriangles2;
	
	public Vector3 delta;
	
	public Vector3[] normals;
	public Vector3 temp;
	
	public Vector3[] middleNormal;
	
	static public Vector3[] playerPos;
	static public Vector3[] playerRot;
	static public Vector3[] enemyPos;
	static public Vector3[] enemyRot;

	/// <summary>
	/// poss only holds blocks for 15 quads, so a larger value indexes past its end.
	/// </summary>
	public int quad_currently_15 = 15;
	private int quad;
	
	
	public List<Vector3> quadVertices;
	public Vector3[] quadVertices2;
	
	public List<Vector3> p0;
	public List<Vector3> p1;
	public List<Vector3> p2;
	public List<Vector3> p3;
	
	public List<int> t0;
	public List<int> t1;
	public List<int> t2;
	public List<int> t3;
	
	public void Awake()
	{
		quad = quad_currently_15;//quade är antal trianglar
		
		Vector3[] poss;
		
		// Each block of six holds one segment: its start at z 0, its end twice at z 0 and twice at
		// z 20, then its start at z 20. The next block opens with this block's end, and the two
		// trailing points repeat the first start.
		poss = new Vector3[] {new Vector3(-4f,3.5f,0),
		new Vector3(-5.8f,2.4f,0),
		new Vector3(-5.8f,2.4f,0),
		new Vector3(-5.8f,2.4f,20),
		new Vector3(-5.8f,2.4f,20),
		new Vector3(-4f,3.5f,20),
		
		new Vector3(-5.8f,2.4f,0),
		new Vector3(-6f,1.1f,0),
		new Vector3(-6f,1.1f,0),
		new Vector3(-6f,1.1f,20),
		new Vector3(-6f,1.1f,20),
		new Vector3(-5.8f,2.4f,20),
		
		new Vector3(-6f,1.1f,0),
		new Vector3(-5.6f,-.2f,0),
		new Vector3(-5.6f,-.2f,0),
		new Vector3(-5.6f,-.2f,20),
		new Vector3(-5.6f,-.2f,20),
		new Vector3(-6f,1.1f,20),
		
		new Vector3(-5.6f,-.2f,0),
		new Vector3(-4.3f,-1.1f,0),
		new Vector3(-4.3f,-1.1f,0),
		new Vector3(-4.3f,-1.1f,20),
		new Vector3(-4.3f,-1.1f,20),
		new Vector3(-5.6f,-.2f,20),
		
		new Vector3(-4.3f,-1.1f,0),
		new Vector3(-2.6f,-1.5f,0),
		new Vector3(-2.6f,-1.5f,0),
		new Vector3(-2.6f,-1.5f,20),
		new Vector3(-2.6f,-1.5f,20),
		new Vector3(-4.3f,-1.1f,20),
		
		new Vector3(-2.6f,-1.5f,0),
		new Vector3(-1.2f,-1.8f,0),
		new Vector3(-1.2f,-1.8f,0),
		new Vector3(-1.2f,-1.8f,20),
		new Vector3(-1.2f,-1.8f,20),
		new Vector3(-2.6f,-1.5f,20),
		
		new Vector3(-1.2f,-1.8f,0),
		new Vector3(0,-1.9f,0),
		new Vector3(0,-1.9f,0),
		new Vector3(0,-1.9f,20),
		new Vector3(0,-1.9f,20),
		new Vector3(-1.2f,-1.8f,20),
		
		new Vector3(0,-1.9f,0),
		new Vector3(1.2f,-1.6f,0),
		new Vector3(1.2f,-1.6f,0),
		new Vector3(1.2f,-1.6f,20),
		new Vector3(1.2f,-1.6f,20),
		new Vector3(0,-1.9f,20),
		
		new Vector3(1.2f,-1.6f,0),
		new Vector3(2.5f,-1.5f,0),
		new Vector3(2.5f,-1.5f,0),
		new Vector3(2.5f,-1.5f,20),
		new Vector3(2.5f,-1.5f,20),
		new Vector3(1.2f,-1.6f,20),
		
		new Vector3(2.5f,-1.5f,0),
		new Vector3(3.7f,-1.2f,0),
		new Vector3(3.7f,-1.2f,0),
		new Vector3(3.7f,-1.2f,20),
		new Vector3(3.7f,-1.2f,20),
		new Vector3(2.5f,-1.5f,20),
		
		new Vector3(3.7f,-1.2f,0),
		new Vector3(4.8f,-0.7f,0),
		new Vector3(4.8f,-0.7f,0),
		new Vector3(4.8f,-0.7f,20),
		new Vector3(4.8f,-0.7f,20),
		new Vector3(3.7f,-1.2f,20),
		
		new Vector3(4.8f,-0.7f,0),
		new Vector3(5.3f,0,0),
		new Vector3(5.3f,0,0),
		new Vector3(5.3f,0,20),
		new Vector3(5.3f,0,20),
		new Vector3(4.8f,-0.7f,20),
		
		new Vector3(5.3f,0,0),
		new Vector3(5.6f,1,0),
		new Vector3(5.6f,1,0),
		new Vector3(5.6f,1,20),
		new Vector3(5.6f,1,20),
		new Vector3(5.3f,0,20),
		
		new Vector3(5.6f,1,0),
		new Vector3(5.3f,2.4f,0),
		new Vector3(5.3f,2.4f,0),
		new Vector3(5.3f,2.4f,20),
		new Vector3(5.3f,2.4f,20),
		new Vector3(5.6f,1,20),
		
		new Vector3(5.3f,2.4f,0),
		new Vector3(3.4f,3.6f,0),
		new Vector3(3.4f,3.6f,0),
		new Vector3(3.4f,3.6f,20),
		new Vector3(3.4f,3.6f,20),
		new Vector3(5.3f,2.4f,20),
		
		new Vector3(-4f,3.5f,20),
		new Vector3(-4f,3.5f,0)
		};
		
		
		
		
		//triangulera det hela
		
		this.gameObject.AddComponent("MeshFilter");
		this.gameObject.AddComponent("MeshRenderer");
		
		mesh = this.GetComponent<MeshFilter>().mesh;
		this.gameObject.renderer.material = useMaterial;
		
		mesh.Clear();
		
		quadVertices = new List<Vector3>();
		
		quadTriangles = new List<int>();
		
		p0 = new List<Vector3>();
		p1 = new List<Vector3>();
		p2 = new List<Vector3>();
		p3 = new List<Vector3>();
		
		t0 = new List<int>();
		t1 = new List<int>();
		t2 = new List<int>();
		t3 = new List<int>();

		// i numbers vertices across the four lists, so quad t gets 4t to 4t+3 in p0..p3 order,
		// which matches the order the vertices are appended below.
		int i = 0;
		int t;
		
		//alla trianglar består av puinkt 0,1,2 och 3
		for(t = 0; t < quad-1; t++)
		{
		        // For quad 0 the corners are (-4,3.5,0), (-5.8,2.4,0), (-5.8,2.4,20) and
		        // (-4,3.5,20): p1 comes from the next block's first point.
		        p0.Add(poss[6*t]);
		        t0.Add(i++);
		        p1.Add(poss[6*t+6]);
		        t1.Add(i++);
		        p2.Add(poss[6*t+3]);
		        t2.Add(i++);
		        p3.Add(poss[6*t+5]);
		        t3.Add(i++);
		        
		}
		
		//ändrar sista trianglen
		        p0.Add(poss[6*t]);
		        t0.Add(i++);
		        // Here t is quad-1 (14), and index 6t+6 = 90 is a trailing point, so this quad's
		        // segment end comes from 6t+1 and 6t+4.
		        p1.Add(poss[6*t+1]);
		        t1.Add(i++);
		        p2.Add(poss[6*t+4]);
		        t2.Add(i++);
		        p3.Add(poss[6*t+5]);
		        t3.Add(i++);
		
		
		
		for(t=0;t<quad;t++)
		{
			quadVertices.Add(p0[t]);
			quadVertices.Add(p1[t]);
			quadVertices.Add(p2[t]);
			quadVertices.Add(p3[t]);
		}
		
		// Quads share no vertices, so RecalculateNormals gives each quad a flat normal instead of
		// smoothing across segment joins.
		mesh.vertices = quadVertices.ToArray();
		quadVertices2 = quadVertices.ToArray();
		
		for(t =0; t< quad; t++)
		{
			// The two triangles share the p0–p2 diagonal, and their vertex order sets which side
			// faces front under back-face culling.
			quadTriangles.Add(t2[t]);
			quadTriangles.Add(t1[t]);
			quadTriangles.Add(t0[t]);
			
			quadTriangles.Add(t3[t]);
			quadTriangles.Add(t2[t]);
			quadTriangles.Add(t0[t]);

		}
		
		mesh.triangles = quadTriangles.ToArray();
		quadTriangles2 = quadTriangles.ToArray();
		//just nu finns det x antan trasparanta normaler men detta fixar det
		mesh.RecalculateNormals();
		
		// UVs come from y and z, so x plays no part in the texture mapping.
		Vector2[] uvs = new Vector2[mesh.vertices.Length];
		for(t = 0; t < uvs.Length; t++)
			uvs[t] = new Vector2(mesh.vertices[t].y,mesh.vertices[t].z);
		
		mesh.uv = uvs;
		
		
		
		// Must come after RecalculateNormals, because CalculateMiddle reads mesh.normals.
		CalculateMiddle();
	}
	
	/// <summary>
	/// playerPos is the midpoint of a quad's z 0 edge and enemyPos the midpoint of its z 20 edge.
	/// For quad 0 these are (-4.9,2.95,0) and (-4.9,2.95,20).
	/// </summary>
	public void CalculateMiddle()
	{
			playerPos = new Vector3[quad];
			enemyPos = new Vector3[quad];
			
			playerRot = new Vector3[quad];
			enemyRot = new Vector3[quad];
			
			
			for(int i = 0; i < quad; i++)
			{	
			//mitten av linjen
			delta = 0.5f * (p1[i]-p0[i]);
			playerPos[i] = p0[i] + delta;
			
			
			delta = 0.5f * (p3[i]-p2[i]);
			enemyPos[i] = p3[i] - delta;
			
			//normaler i samma ordning som linjen i mitten
			//normal i punkten + mitten av triangeln
			playerRot[i]=mesh.normals[t0[i]]+playerPos[i];
			// Both use the p0 normal, which is unit length, so each Rot entry is a point one unit
			// off the surface from its midpoint rather than an angle.
			enemyRot[i]=mesh.normals[t0[i]]+enemyPos[i];
			}
	}
}

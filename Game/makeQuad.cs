/*
 * Adds a mesh filter and a renderer, then builds a rectangle in the XY plane with corner
 * (ix,iy,iz), width iw and height ih, and rebuilds it every frame so field changes show at once.
 */
using UnityEngine;

[System.Serializable]
public class makeQuad : MonoBehaviour {
	public Material useMaterial;
	public float ix;
	public float iy;
	public float iz;
	public float ih = 1;
	public float iw = 1;
	public Mesh mesh;

	public void Start () {
		this.gameObject.AddComponent(typeof(MeshFilter));
	 	this.gameObject.AddComponent(typeof(MeshRenderer));
		mesh = GetComponent<MeshFilter>().mesh;
         	this.gameObject.renderer.material = useMaterial;
			mesh.Clear();
    		     mesh.vertices = new Vector3[] {	new Vector3(ix,iy,iz),
			new Vector3(ix,iy+ih,iz),
			new Vector3(ix+iw,iy+ih,iz),	
			new Vector3(ix+iw,iy,iz)
			}; 

		// Each UV is the vertex's x and y, so a vertex at (2,3,0) gets UV (2,3).
		Vector2[] uvs = new Vector2[mesh.vertices.Length];
  		for (int i= 0;i < uvs.Length; i++)
    			uvs[i] = new Vector2(mesh.vertices[i].x, mesh.vertices[i].y);
  		 mesh.uv =  uvs;
		 // The last two triangles reverse the first two, so the quad shows from both sides.
		 mesh.triangles = new int[] {
					0,1,2,
		                        0,2,3,
					 2,1 ,0, 
					3,2,0
		                       }; 

	}
 	public void Update () {
			mesh.Clear();
    		     mesh.vertices = new Vector3[] {	new Vector3(ix,iy,iz),
			new Vector3(ix,iy+ih,iz),
			new Vector3(ix+iw,iy+ih,iz),	
			new Vector3(ix+iw,iy,iz)
			}; 

		Vector2[] uvs = new Vector2[mesh.vertices.Length];
  		for (int i= 0;i < uvs.Length; i++)
    			uvs[i] = new Vector2(mesh.vertices[i].x, mesh.vertices[i].y);
  		 mesh.uv =  uvs;
		 mesh.triangles = new int[] {
					0,1,2,
		                        0,2,3,
					 2,1 ,0, 
					3,2,0
		                       }; 

	}
}

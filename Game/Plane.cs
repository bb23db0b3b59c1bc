/*
 * Builds a flat quad mesh at startup from four of the corner points that LevelOne_1 stores in its
 * static array, then takes the midpoints of two opposite edges and draws debug lines from them
 * every frame. Update reads middle and middleNormal, which only CalculateMiddle fills at the end
 * of Start.
 */
using UnityEngine;
using System;

[System.Serializable]
public class Plane : MonoBehaviour {

public Mesh mesh;
public Material useMaterial;
public UnityScript.Lang.Array quadTriangles;
public UnityScript.Lang.Array quadVertices;

public Vector3 delta;

public Vector3[] middle;
public Vector3[] linePoints;

public Vector3 temp;

public Vector3[] middleNormal;

public Vector3 ippo;

void Start() {
linePoints = LevelOne_1.linePoints;

 gameObject.AddComponent ("MeshFilter");
 gameObject.AddComponent ("MeshRenderer");
 mesh = GetComponent<MeshFilter>().mesh;
 gameObject.renderer.material = useMaterial;
 mesh.Clear();

 quadVertices = new UnityScript.Lang.Array();
 // Indices 0, 1, 3 and 5 pick distinct corners out of the paired segment list; with LevelOne_1's
 // data they are (0,0,0), (1,0,0), (1,0,30) and (0,0,30).
 quadVertices.Push(linePoints[0]);
 quadVertices.Push(linePoints[1]);
 quadVertices.Push(linePoints[3]);
 quadVertices.Push(linePoints[5]);

mesh.vertices = (Vector3[])quadVertices.ToBuiltin(typeof(Vector3));

 // UVs reuse each vertex's x and z, so the texture is mapped flat across the ground plane.
 Vector2[] uv = new Vector2[mesh.vertices.Length];
    for (i = 0; i < uv.Length; i++)
        uv[i] = new Vector2 (mesh.vertices[i].x, mesh.vertices[i].z);
    mesh.uv = uv;

 quadTriangles = new UnityScript.Lang.Array();
 // Triangles 2-1-0 and 3-2-0 share the diagonal from vertex 0 to vertex 2; their winding sets
 // which side faces up.
 quadTriangles.Push(2);
 quadTriangles.Push(1); 
 quadTriangles.Push(0); 
 quadTriangles.Push(3); 
 quadTriangles.Push(2); 
 quadTriangles.Push(0); 

 mesh.triangles = (int[])quadTriangles.ToBuiltin(typeof(int));

 mesh.RecalculateNormals();

 CalculateMiddle();

}

void Update () {

Debug.DrawLine (middle[0], middleNormal[0], Color.red);
Debug.DrawLine (middle[1], middleNormal[1], Color.red);

Debug.DrawLine (mesh.normals[1], mesh.vertices[0], Color.red);

Debug.DrawLine(middle[0], middle[1], Color.red);
}

void CalculateMiddle() {
middle = new Vector3[2];
middleNormal = new Vector3[2];

// With the corners above, middle[0] becomes (0.5,0,0) and middle[1] becomes (0.5,0,30).
temp = (mesh.vertices[1] - mesh.vertices[0]);
delta = new Vector3(temp.x*0.5f, temp.y*0.5f, temp.z*0.5f);

middle[0] = mesh.vertices[0] + delta;
middleNormal[0] = mesh.normals[0] + delta;

temp = (mesh.vertices[3] - mesh.vertices[2]);
delta = new Vector3(temp.x*0.5f, temp.y*0.5f, temp.z*0.5f);

middle[1] = mesh.vertices[2] + delta;

middleNormal[1] = middleNormal[0] + middle[1] + delta;

}

public int i;
}

/*
 * Waits two seconds, then spawns one Prefab instance for each vertex of this object's MeshFilter
 * mesh. Each instance's labels component gets the text "V" plus the vertex index and the vertex
 * position. The camera is Camera.main unless useMainCamera is turned off, in which case
 * cameraToUse is used and must be assigned.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class labelManager : MonoBehaviour
{
    public GameObject Prefab;
    public Mesh mesh;
    public Vector3[] list;
    public bool useMainCamera;

    public Camera cameraToUse;

    private Camera cam;

    private Transform thisTransform;

    private Transform camTransform;

    public labelManager()
    {
        this.useMainCamera = true;
    }

    public virtual void Start()
    {
        this.thisTransform = this.transform;
        if (this.useMainCamera)
        {
            this.cam = Camera.main;
        }
        else
        {
            this.cam = this.cameraToUse;
        }
        this.camTransform = this.cam.transform;
        StartCoroutine(ShowVertices());
    }

    public virtual IEnumerator ShowVertices()
    {
        yield return new WaitForSeconds(2f);

        // The mesh is the MeshFilter's, so the object must carry a MeshFilter.
        this.mesh = this.GetComponent<MeshFilter>().mesh;
        GameObject[] labelArray = new GameObject[this.mesh.vertices.Length];
        for (int v = 0; v < this.mesh.vertices.Length; v = v + 1)
        {
            // The spawn point is the vertex converted by WorldToViewportPoint, while pos keeps the
            // unconverted vertex.
            labelArray[v] = (GameObject)Instantiate(this.Prefab, this.cam.WorldToViewportPoint(this.mesh.vertices[v]), Quaternion.identity);
            labelArray[v].GetComponent<labels>().text = "V" + v;
            labelArray[v].GetComponent<labels>().pos = this.mesh.vertices[v];
        }
    }

    public virtual void Main()
    {
    }
}

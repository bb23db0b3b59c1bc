using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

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

    /// <summary>
    /// The camera is chosen here once. When useMainCamera is false, cameraToUse must be assigned,
    /// or reading cam.transform throws.
    /// </summary>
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

    /// <summary>
    /// Waits two seconds before reading the mesh, then spawns one label per vertex, named "V" plus
    /// its index (V0, V1, ...).
    /// </summary>
    public virtual IEnumerator ShowVertices()
    {
        yield return new WaitForSeconds(2f);

        // The MeshFilter's mesh is read through a late-bound property, so the object must carry a
        // MeshFilter.
        this.mesh = (Mesh)RuntimeServices.Coerce(UnityRuntimeServices.GetProperty(this.GetComponent(typeof(MeshFilter)), "mesh"), typeof(Mesh));
        GameObject[] labelArray = new GameObject[Extensions.get_length(this.mesh.vertices)];
        for (int v = 0; v < Extensions.get_length(this.mesh.vertices); v = v + 1)
        {
            // The spawn point is the viewport point of the vertex. The raw vertex is handed to the
            // label as pos below.
            labelArray[v] = (GameObject)Instantiate(this.Prefab, this.cam.WorldToViewportPoint(this.mesh.vertices[v]), Quaternion.identity);
            RuntimeServices.SetProperty(labelArray[v].GetComponent(typeof(labels)), "text", RuntimeServices.op_Addition("V", v.ToString()));
            Vector3 vert = this.mesh.vertices[v];
            RuntimeServices.SetProperty(labelArray[v].GetComponent(typeof(labels)), "pos", vert);
        }
    }

    public virtual void Main()
    {
    }
}

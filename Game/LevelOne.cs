/*
 * Draws the tube's wireframe once, when the object wakes. Awake fills the static linePoints array,
 * mirrors it into viewLinePoints, and passes it with useMaterial and a width of 4 to a VectorLine.
 * The camera is then set up for 3D lines, and the line is bound to this GameObject through
 * VectorManager so it is drawn in 3D. Because linePoints is static, every LevelOne instance shares
 * one array.
 */
using UnityEngine;

[System.Serializable]
public class LevelOne : MonoBehaviour
{
	/// <summary>
	/// Read only once in Awake, when the line is built, so assigning a different material
	/// afterwards does not reach the existing line.
	/// </summary>
	public Material useMaterial;
	public Vector3[] viewLinePoints;
	public float segments;
	/// <summary>
	/// Keeps the line built in Awake referenced after setup.
	/// </summary>
	VectorLine myLine;
	/// <summary>
	/// Static, so other scripts can read the tube points without a reference to this component.
	/// Each Awake replaces the array with a new one holding the same points.
	/// </summary>
	public static Vector3[] linePoints;
	UnityScript.Lang.Array joined;
	private Material lineMaterial;
	private float alpha;
	/// <summary>
	/// Awake sets this to 4 just before building the line, so any value assigned earlier is
	/// ignored.
	/// </summary>
	private float width;
	private float halfSide;
	private float depth;
	/// <summary>
	/// Builds the tube's wireframe as a discrete line, so each consecutive pair of points is one
	/// segment.
	/// </summary>
	public virtual  void Awake()
	{
		// Each block of six points is one lane: a front edge at z = 0, a side edge from z = 0 to
		// 20, and a back edge at z = 20. The final pair closes the side edge at the first corner.
		linePoints = new Vector3[] {new Vector3(-4.0f, 3.5f, 0), 
        new Vector3(-5.8f, 2.4f, 0), 
		new Vector3(-5.8f, 2.4f, 0),
		new Vector3(-5.8f, 2.4f, 20f),
		new Vector3(-5.8f, 2.4f, 20f),
		new Vector3(-4.0f, 3.5f, 20f),
		new Vector3(-5.8f, 2.4f, 0),
		new Vector3(-6.0f, 1.1f, 0),
		new Vector3(-6.0f, 1.1f, 0),
		new Vector3(-6.0f, 1.1f, 20f),
		new Vector3(-6.0f, 1.1f, 20f),
		new Vector3(-5.8f, 2.4f, 20f),
		new Vector3(-6.0f, 1.1f, 0),
		new Vector3(-5.6f, -0.2f, 0),
		new Vector3(-5.6f, -0.2f, 0),
		new Vector3(-5.6f, -0.2f, 20f),
		new Vector3(-5.6f, -0.2f, 20f),
		new Vector3(-6.0f, 1.1f, 20f),

		new Vector3(-5.6f, -0.2f, 0),
		new Vector3(-4.3f, -1.1f, 0),
		new Vector3(-4.3f, -1.1f, 0),
		new Vector3(-4.3f, -1.1f, 20f),
		new Vector3(-4.3f, -1.1f, 20f),
		new Vector3(-5.6f, -0.2f, 20f),
		new Vector3(-4.3f, -1.1f, 0),
		new Vector3(-2.6f, -1.5f, 0),
		new Vector3(-2.6f, -1.5f, 0),
		new Vector3(-2.6f, -1.5f, 20f),
		new Vector3(-2.6f, -1.5f, 20f),
		new Vector3(-4.3f, -1.1f, 20f),
		new Vector3(-2.6f, -1.5f, 0),
		new Vector3(-1.2f, -1.8f, 0),
		new Vector3(-1.2f, -1.8f, 0),
		new Vector3(-1.2f, -1.8f, 20f),
		new Vector3(-1.2f, -1.8f, 20f),
		new Vector3(-2.6f, -1.5f, 20f),
		new Vector3(-1.2f, -1.8f, 0),
		new Vector3(0, -1.9f, 0),
		new Vector3(0, -1.9f, 0),
		new Vector3(0, -1.9f, 20f),
		new Vector3(0, -1.9f, 20f),
		new Vector3(-1.2f, -1.8f, 20f),
		new Vector3(0, -1.9f, 0),
		new Vector3(1.2f, -1.6f, 0),
		new Vector3(1.2f, -1.6f, 0),
		new Vector3(1.2f, -1.6f, 20f),
		new Vector3(1.2f, -1.6f, 20f),
		new Vector3(0, -1.9f, 20f),
		new Vector3(1.2f, -1.6f, 0),
		new Vector3(2.5f, -1.5f, 0),
		new Vector3(2.5f, -1.5f, 0),
		new Vector3(2.5f, -1.5f, 20f),
		new Vector3(2.5f, -1.5f, 20f),
		new Vector3(1.2f, -1.6f, 20f),
		new Vector3(2.5f, -1.5f, 0),
		new Vector3(3.7f, -1.2f, 0),
		new Vector3(3.7f, -1.2f, 0),
		new Vector3(3.7f, -1.2f, 20f),
		new Vector3(3.7f, -1.2f, 20f),
		new Vector3(2.5f, -1.5f, 20f),
		new Vector3(3.7f, -1.2f, 0),
		new Vector3(4.8f, -0.7f, 0),
		new Vector3(4.8f, -0.7f, 0),
		new Vector3(4.8f, -0.7f, 20f),
		new Vector3(4.8f, -0.7f, 20f),
		new Vector3(3.7f, -1.2f, 20f),
		new Vector3(4.8f, -0.7f, 0),
		new Vector3(5.3f, 0, 0),
		new Vector3(5.3f, 0, 0),
		new Vector3(5.3f, 0, 20f),
		new Vector3(5.3f, 0, 20f),
		new Vector3(4.8f, -0.7f, 20f),
		new Vector3(5.3f, 0, 0),
		new Vector3(5.6f, 1.0f, 0),
		new Vector3(5.6f, 1.0f, 0),
		new Vector3(5.6f, 1.0f, 20f),
		new Vector3(5.6f, 1.0f, 20f),
		new Vector3(5.3f, 0, 20f),
		new Vector3(5.6f, 1.0f, 0),
		new Vector3(5.3f, 2.4f, 0),
		new Vector3(5.3f, 2.4f, 0),
		new Vector3(5.3f, 2.4f, 20f),
		new Vector3(5.3f, 2.4f, 20f),
		new Vector3(5.6f, 1.0f, 20f),
		new Vector3(5.3f, 2.4f, 0),
		new Vector3(3.4f, 3.6f, 0),
		new Vector3(3.4f, 3.6f, 0),
		new Vector3(3.4f, 3.6f, 20f),
		new Vector3(3.4f, 3.6f, 20f),
		new Vector3(5.3f, 2.4f, 20f),
		new Vector3(-4.0f, 3.5f, 20f),
		new Vector3(-4.0f, 3.5f, 0)};
		// Shares linePoints, so the inspector view shows the same array.
		viewLinePoints = linePoints;
		width = 4;
		// Discrete pairs consecutive points, so the 92 points give 46 separate segments. An odd
		// count would leave the last point unpaired.
		myLine = new VectorLine( "MyLine", linePoints, useMaterial, width, 0, LineType.Discrete, Joins.Weld );
		// Sets up the camera for 3D vector lines before the object is bound below.
		Vector.SetCamera3D();
		VectorManager.useDrawLine3D =  true;
		// Visibility.Always draws the line regardless of camera view, and Brightness.None leaves
		// its color undimmed by distance.
		VectorManager.ObjectSetup( gameObject, myLine, Visibility.Always, Brightness.None );
	}
}

/*
 * Four small scenes draw lines with the Vectrosity VectorLine API: a 2D screen diagonal, a 3D
 * circle and a 3D square tied to their GameObject, and a level outline. The first three build a
 * material from an inline alpha-blended shader, create a VectorLine over a point array in Start,
 * then change width, alpha or geometry from GUI sliders in OnGUI. LevelOne_1 uses an assigned
 * material instead and publishes its outline through a static array that Plane reads in its own
 * Start.
 */
using UnityEngine;
using System;

[System.Serializable]
public class VectorLineThinEx : MonoBehaviour {

private VectorLine myLine;

private Vector2[] linePoints;

private Material lineMaterial;

private float num;

private float width;

void Start() {
	linePoints = new Vector2[2];
	// Starts on the diagonal from top-left to bottom-right, in screen pixels with the origin at
	// the bottom-left.
	linePoints[0] = new Vector2(0,Screen.height);
	linePoints[1] = new Vector2(Screen.width,0);

	MakeUnlitAlpha();

	myLine = new VectorLine("MyLine", linePoints, lineMaterial, 4.0f);
	Vector.DrawLine(myLine);
}

void Update() {
	if (Input.GetKeyDown (KeyCode.Space)) CyclePoints();
}

void CyclePoints() {
	// Toggles between the two diagonals: when the first point sits at the origin, the line
	// switches back to top-left to bottom-right; otherwise it moves to bottom-left to top-right.
	if (myLine.points2[0] == new Vector2(0,0)) {
		myLine.points2[0] = new Vector2(0,Screen.height);
		myLine.points2[1] = new Vector2(Screen.width,0);
	}
	else {
		myLine.points2[0] = new Vector2(0,0);
		myLine.points2[1] = new Vector2(Screen.width,Screen.height);
	}
	myLine.lineWidth = num;
	Vector.DrawLine(myLine);
}

void MakeUnlitAlpha () {
	// Shader source compiled at runtime: alpha blending with culling off, texture multiplied by
	// _Color, so the material color's alpha sets the line's transparency.
	string shaderText = "Shader \"UnlitAlpha\" {"
							+ "Properties {"
							+ "\t_MainTex (\"Texture\", 2D) = \"white\" {}"
							+ "\t_Color (\"Main Color\", Color) = (1,1,1,1)"
							+ "}"
							+ "SubShader {"
							+ "\tCull Off"
							+ "\tTags { \"Queue\" = \"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }"
							+ "\tBlend SrcAlpha OneMinusSrcAlpha"
							+ "\tFog {Mode Off}"
							+ "\tPass {"
							+ "\t\tSetTexture[_MainTex] {"
							+ "\t\t\tconstantColor [_Color]"
							+ "\t\t\tCombine texture * constant, texture * constant"
							+ "\t\t}"
							+ "\t}"
							+ "}"
							+ "}";
		
	lineMaterial = new Material(shaderText);
	lineMaterial.color = Color.grey;
}

void OnGUI () {
    // VerticalSlider takes the top value before the bottom one, so width runs from 4 at the top to
    // 0 at the bottom, and num from 1 to 0.
    width = GUI.VerticalSlider(new Rect(10, 10, 20, 200), width, 4.0f, 0.0f);	
    num = GUI.VerticalSlider(new Rect(50, 10, 20, 200), num, 1.0f, 0.0f);
    
    myLine.lineWidth = width;
    // Color is a value type, so the copy is edited and then assigned back for the change to reach
    // the material.
    Color color = lineMaterial.color;
    color.a = num;
    lineMaterial.color = color;
    
    // Redrawn on every GUI event so new width and alpha show at once.
    Vector.DrawLine(myLine);
}
}

[System.Serializable]
public class Circle3DEx : MonoBehaviour {

	private VectorLine myLine;
	public Vector3[] linePoints;

	private Material lineMaterial;

	private float alpha;
	private float width;
	public int segments;
	private float radius;
	public float rotation;

	void Start () {
		Camera.main.backgroundColor = new Color(0.889f, 0.889f, 0.758f);

		MakeUnlitAlpha();

		alpha = 0.15f;
		Color color = lineMaterial.color;
		color.a = alpha;
		lineMaterial.color = color;
		width = 1;

		radius = 1;

		// Sized for the larger of the inspector segment count and the segments slider's top of 30,
		// one extra point to close the loop.
		linePoints = new Vector3[Mathf.Max(segments, 30)+1];

		// A continuous line joins each point to the next, and filled joins close the gaps at the
		// corners.
		myLine = new VectorLine("MyLine", linePoints, lineMaterial, width, 0f, LineType.Continuous, Joins.Fill);
		// Called only after myLine exists, since MakeCircle writes into its points.
		MakeCircle();
		VectorManager.ObjectSetup(gameObject, myLine, Visibility.Always, Brightness.None);
	}

	void Update () {
	}

	void MakeUnlitAlpha () {
		string shaderText = "Shader \"UnlitAlpha\" {"
								+ "Properties {"
								+ "\t_MainTex (\"Texture\", 2D) = \"white\" {}"
								+ "\t_Color (\"Main Color\", Color) = (1,1,1,1)"
								+ "}"
								+ "SubShader {"
								+ "\tCull Off"
								+ "\tTags { \"Queue\" = \"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }"
								+ "\tBlend SrcAlpha OneMinusSrcAlpha"
								+ "\tFog {Mode Off}"
								+ "\tPass {"
								+ "\t\tSetTexture[_MainTex] {"
								+ "\t\t\tconstantColor [_Color]"
								+ "\t\t\tCombine texture * constant, texture * constant"
								+ "\t\t}"
								+ "\t}"
								+ "}"
								+ "}";
			
		lineMaterial = new Material(shaderText);
		lineMaterial.color = Color.black;
	}

	void OnGUI () {
	    radius = GUI.VerticalSlider(new Rect(10, 10, 20, 200), radius, 10, 0.0f);
		// The segment slider runs from 3 to 30 and is truncated to int; at 30 segments the circle
		// fills all 31 entries whenever the inspector value is 30 or less.
		segments = (int)GUI.VerticalSlider(new Rect(30, 10, 20, 200), segments, 30, 3);
		// Rotation runs from 0 to 360 and is passed straight to MakeCircleInLine.
		rotation = GUI.VerticalSlider(new Rect(50, 10, 20, 200), rotation, 360, 0.0f);

		MakeCircle();
	}

	void MakeCircle () {
		// Zeroing first clears points left over from a larger segment count, because the array
		// keeps its size while fewer points are rewritten.
		Vector.ZeroPointsInLine(myLine);
		Vector.MakeCircleInLine(myLine, this.gameObject.transform.position, radius, segments, rotation);
	}
}

[System.Serializable]
public class Square3DEx : MonoBehaviour {
		
private VectorLine myLine;
	
private Vector3[] linePoints;

private Material lineMaterial;

private float alpha;
private float width;
public float side;

void Start () {
	side = 1.0f;
	// A unit square centred on the origin, with the first corner repeated so the continuous line
	// closes.
	linePoints = new Vector3[] {
		new Vector3(-0.5f, -0.5f, 0.0f),
		new Vector3(0.5f, -0.5f, 0.0f),
		new Vector3(0.5f, 0.5f, 0.0f),
		new Vector3(-0.5f, 0.5f, 0.0f),
		new Vector3(-0.5f, -0.5f, 0.0f)
	};
		
	MakeUnlitAlpha();
	
	width = 1;
	alpha = 0.15f;
	Color color = lineMaterial.color;
	color.a = alpha;
	lineMaterial.color = color;
	
	myLine = new VectorLine("MyLine", linePoints, lineMaterial, width, 0f, LineType.Continuous, Joins.Fill);

	width = 1;
	alpha = 0.15f;
	Camera.main.backgroundColor = new Color(0.889f, 0.889f, 0.758f);
	
	VectorManager.ObjectSetup(this.gameObject, myLine, Visibility.Always, Brightness.None);
}

void Update () {
}

void MakeUnlitAlpha () {
	string shaderText = "Shader \"UnlitAlpha\" {"
							+ "Properties {"
							+ "\t_MainTex (\"Texture\", 2D) = \"white\" {}"
							+ "\t_Color (\"Main Color\", Color) = (1,1,1,1)"
							+ "}"
							+ "SubShader {"
							+ "\tCull Off"
							+ "\tTags { \"Queue\" = \"Transparent\" \"IgnoreProjector\"=\"True\" \"RenderType\"=\"Transparent\" }"
							+ "\tBlend SrcAlpha OneMinusSrcAlpha"
							+ "\tFog {Mode Off}"
							+ "\tPass {"
							+ "\t\tSetTexture[_MainTex] {"
							+ "\t\t\tconstantColor [_Color]"
							+ "\t\t\tCombine texture * constant, texture * constant"
							+ "\t\t}"
							+ "\t}"
							+ "}"
							+ "}";
			
	lineMaterial = new Material(shaderText);
	lineMaterial.color = Color.black;
}

void OnGUI () {
	// Side length runs from 0 to 10, and the square is rebuilt on every GUI event.
	side = GUI.VerticalSlider(new Rect(10, 10, 20, 200), side, 10.0f, 0.0f);
	MakeSquare (side);
}

void MakeSquare (float side) {
  // Halving turns side length into the half-extent; a side of 4 puts the corners at plus or minus
  // 2.
  side *= 0.5f;
  // Replaces the whole points array on each call instead of editing the existing one in place.
  myLine.points3 = new Vector3[] {
    new Vector3(-side, -side, 0.0f),
    new Vector3(side, -side, 0.0f),
    new Vector3(side, side, 0.0f),
    new Vector3(-side, side, 0.0f),
    new Vector3(-side, -side, 0.0f)
  };
}
}

[System.Serializable]
public class LevelOne_1 : MonoBehaviour {
	
public Material useMaterial;
public Vector3[] viewLinePoints;
public float segments;
/// <summary>
/// Static, so Plane reads the outline without holding a reference to this component; it is filled
/// in Awake, ahead of other components' Start.
/// </summary>
public static Vector3[] linePoints;

private VectorLine myLine;
private UnityScript.Lang.Array joined;
private Material lineMaterial;
private float alpha;
private float width;
private float halfSide;

void Awake() {
	// Two points per segment, as a Discrete line needs: the four edges of a 1 by 30 rectangle on
	// the XZ plane.
	linePoints = new Vector3[] {new Vector3(0,0,0),new Vector3(1,0,0),
	 new Vector3(1,0,0), new Vector3(1,0,30),
	 new Vector3(1,0,30), new Vector3(0,0,30),
	 new Vector3(0,0,30), new Vector3(0,0,0)};
	// Both fields refer to the same array instance, not a copy.
	viewLinePoints = linePoints;

	width = 4;
	
	myLine = new VectorLine("MyLine", linePoints, useMaterial, width, 0f, LineType.Discrete, Joins.Weld);
 	Vector.SetCamera3D();
 	
 	VectorManager.useDrawLine3D = true;
	VectorManager.ObjectSetup(gameObject, myLine, Visibility.Always, Brightness.None);
}

private float depth;

void Update() {
}
}

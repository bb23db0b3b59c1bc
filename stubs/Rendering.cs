// Stand-in for the Unity engine's camera, meshes, materials, text and immediate GUI (UnityEngine).
// Nothing is drawn: Engine.Dump prints what these hold.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000;
		public Color backgroundColor;
		Matrix4x4? customProjection;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Components<Camera>()) if (c.gameObject.CompareTag("MainCamera")) return c;
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>World to camera space, which looks down -z as the engine's does.</summary>
		public Matrix4x4 worldToCameraMatrix
		{
			get
			{
				Matrix4x4 flip = Matrix4x4.identity;
				flip[2, 2] = -1;
				return flip * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse;
			}
		}

		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (customProjection.HasValue) return customProjection.Value;
				float f = 1f / (float)Math.Tan(fieldOfView * Math.PI / 360.0);
				Matrix4x4 p = new Matrix4x4();
				p[0, 0] = f / aspect;
				p[1, 1] = f;
				p[2, 2] = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
				p[2, 3] = -2f * farClipPlane * nearClipPlane / (farClipPlane - nearClipPlane);
				p[3, 2] = -1;
				return p;
			}
			set { customProjection = value; }
		}

		Vector3 ViewDirection(float vx, float vy)
		{
			float t = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector3((2 * vx - 1) * t * aspect, (2 * vy - 1) * t, 1);
		}

		/// <summary>A ray from the near plane through the screen point (pixels, y up).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 d = ViewDirection(position.x / Screen.width, position.y / Screen.height);
			return new Ray(transform.position + transform.rotation * (d * nearClipPlane), transform.rotation * d);
		}

		/// <summary>x and y from 0 to 1 across the view, z the distance in front of the camera.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 q = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector3 unit = ViewDirection(1, 1);
			return new Vector3((q.x / (q.z * unit.x) + 1) * 0.5f, (q.y / (q.z * unit.y) + 1) * 0.5f, q.z);
		}
	}

	public class Mesh : Object
	{
		Vector3[] vertexArray = new Vector3[0];
		Vector3[] normalArray = new Vector3[0];
		Vector2[] uvArray = new Vector2[0];
		int[] triangleArray = new int[0];
		public Bounds bounds;

		public Vector3[] vertices { get { return (Vector3[])vertexArray.Clone(); } set { vertexArray = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])normalArray.Clone(); } set { normalArray = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])uvArray.Clone(); } set { uvArray = (Vector2[])value.Clone(); } }

		/// <summary>Indices past the vertices are refused with an error, and the old triangles stay.</summary>
		public int[] triangles
		{
			get { return (int[])triangleArray.Clone(); }
			set
			{
				foreach (int i in value)
					if (i < 0 || i >= vertexArray.Length)
					{
						Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices.");
						return;
					}
				triangleArray = (int[])value.Clone();
			}
		}

		public void Clear()
		{
			vertexArray = normalArray = new Vector3[0];
			uvArray = new Vector2[0];
			triangleArray = new int[0];
		}

		/// <summary>Each vertex gets the normalized sum of the face normals of its triangles.</summary>
		public void RecalculateNormals()
		{
			Vector3[] n = new Vector3[vertexArray.Length];
			for (int t = 0; t + 2 < triangleArray.Length; t += 3)
			{
				Vector3 v0 = vertexArray[triangleArray[t]], v1 = vertexArray[triangleArray[t + 1]], v2 = vertexArray[triangleArray[t + 2]];
				Vector3 face = Vector3.Cross(v1 - v0, v2 - v0).normalized;
				for (int k = 0; k < 3; k++) n[triangleArray[t + k]] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			normalArray = n;
		}

		public void RecalculateBounds()
		{
			if (vertexArray.Length == 0) { bounds = new Bounds(); return; }
			Vector3 min = vertexArray[0], max = vertexArray[0];
			foreach (Vector3 v in vertexArray)
			{
				min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
				max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
			}
			bounds = new Bounds((min + max) * 0.5f, max - min);
		}
	}

	public class MeshFilter : Component
	{
		internal Mesh sharedMesh;
		/// <summary>Made on first read.</summary>
		public Mesh mesh { get { return sharedMesh ?? (sharedMesh = new Mesh { name = name }); } }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public string shaderText;
		public Color color = Color.white;
		public Material(string contents) { shaderText = contents; }
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	/// <summary>Immediate GUI: controls are recorded for Engine.Dump and answer the mouse. GUI y runs
	/// down from the top of the screen.</summary>
	public static class GUI
	{
		static void Show(string control)
		{
			GameObject owner = Engine.guiOwner;
			if (owner == null) return;
			List<string> shown;
			if (!Engine.gui.TryGetValue(owner, out shown)) Engine.gui[owner] = shown = new List<string>();
			shown.Add(control);
		}

		static Vector2 Mouse { get { return new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y); } }

		public static void Label(Rect position, string text) { Show("label \"" + text + "\""); }

		/// <summary>True in the frame the mouse goes down inside it.</summary>
		public static bool Button(Rect position, string text)
		{
			Show("button \"" + text + "\"");
			return Input.MouseWentDown && position.Contains(Mouse);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			text = text ?? "";
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			Show("field \"" + text + "\"");
			return text;
		}

		/// <summary>While the button is held inside it, the value at the mouse's height (top of the rect
		/// is topValue).</summary>
		public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue)
		{
			if (Input.GetMouseButton(0) && position.Contains(Mouse))
				value = topValue + (Mouse.y - position.y) / position.height * (bottomValue - topValue);
			Show("slider " + value.ToString("0.00", CultureInfo.InvariantCulture));
			return value;
		}
	}
}

// Stand-in for the Vectrosity line library: VectorLine keeps its points and settings, Vector writes
// circle, ellipse and curve points into lines, and drawing only counts (no renderer).
using System;
using UnityEngine;

public enum LineType { Continuous, Discrete }
public enum Joins { Fill, Weld, None }
public enum Visibility { Dynamic, Static, Always, None }
public enum Brightness { Fog, None }

public class VectorLine
{
	public string name;
	public Vector2[] points2;
	public Vector3[] points3;
	public Color[] colors;
	public Material material;
	public float lineWidth;
	public float capLength;
	public int depth;
	public LineType lineType = LineType.Discrete;
	public Joins joins = Joins.None;
	public float[] widths;
	public int layer;
	public float textureScale, textureOffset;
	internal int draws;
	internal GameObject attachedTo;

	VectorLine(string name, Material material, float width)
	{
		this.name = name;
		this.material = material;
		lineWidth = width;
		Engine.lines.Add(this);
	}

	public VectorLine(string name, Vector2[] points, Material material, float width) : this(name, material, width) { points2 = points; }

	public VectorLine(string name, Vector2[] points, Material material, float width, float capLength, int depth, LineType lineType)
		: this(name, points, material, width)
	{
		this.capLength = capLength;
		this.depth = depth;
		this.lineType = lineType;
	}

	public VectorLine(string name, Vector2[] points, Color[] colors, Material material, float width, float capLength, int depth, LineType lineType)
		: this(name, points, material, width, capLength, depth, lineType) { this.colors = colors; }

	public VectorLine(string name, Vector3[] points, Material material, float width) : this(name, material, width) { points3 = points; }

	public VectorLine(string name, Vector3[] points, Color[] colors, Material material, float width)
		: this(name, points, material, width) { this.colors = colors; }

	public VectorLine(string name, Vector3[] points, Material material, float width, float capLength, LineType lineType, Joins joins)
		: this(name, points, material, width)
	{
		this.capLength = capLength;
		this.lineType = lineType;
		this.joins = joins;
	}

	public VectorLine(string name, Vector3[] points, Color[] colors, Material material, float width, float capLength, LineType lineType, Joins joins)
		: this(name, points, material, width, capLength, lineType, joins) { this.colors = colors; }

	public int PointCount { get { return points3 != null ? points3.Length : points2 != null ? points2.Length : 0; } }

	/// <summary>Discrete lines take two points a segment, continuous lines join each point to the next.</summary>
	public int SegmentCount { get { return lineType == LineType.Discrete ? PointCount / 2 : Math.Max(PointCount - 1, 0); } }

	internal Vector3 Point(int i) { return points3 != null ? points3[i] : (Vector3)points2[i]; }

	internal void SetPoint(int i, Vector3 p)
	{
		if (points3 != null) points3[i] = p; else points2[i] = p;
	}
}

public static class Vector
{
	public static Camera camera;
	public static void SetCamera() { camera = Camera.main; }
	public static void SetCamera3D() { camera = Camera.main; }

	/// <summary>Counts a draw; the renderer's part is not stood in for.</summary>
	public static void DrawLine(VectorLine line) { line.draws++; }

	public static void ZeroPointsInLine(VectorLine line)
	{
		for (int i = 0; i < line.PointCount; i++) line.SetPoint(i, Vector3.zero);
	}

	public static void SetWidths(VectorLine line, float[] widths)
	{
		if (widths.Length != line.SegmentCount)
			Debug.LogError("SetWidths: Length of lineWidths array for \"" + line.name + "\" must be " + line.SegmentCount);
		else line.widths = widths;
	}

	public static void SetColorsSmooth(VectorLine line, Color[] colors)
	{
		if (colors.Length != line.SegmentCount)
			Debug.LogError("SetColorsSmooth: Length of color array for \"" + line.name + "\" must be " + line.SegmentCount);
		else line.colors = colors;
	}

	public static void SetTextureScale(VectorLine line, float textureScale, float offset)
	{
		line.textureScale = textureScale;
		line.textureOffset = offset;
	}

	public static void SetLayer(VectorLine line, int layer) { line.layer = layer; }

	public static void MakeCircleInLine(VectorLine line, Vector3 origin, float radius, int segments, float pointRotation, int index = 0)
	{
		MakeEllipseInLine3d(line, origin, new Vector3(radius, 0, 0), new Vector3(0, radius, 0), segments, pointRotation, index);
	}

	/// <summary>Points origin + cos(a)·axis1 + sin(a)·axis2 round the full turn, from pointRotation degrees.</summary>
	public static void MakeEllipseInLine3d(VectorLine line, Vector3 origin, Vector3 axis1, Vector3 axis2, int segments, float pointRotation, int index)
	{
		Fill(line, segments, index, t =>
		{
			double a = (pointRotation + 360.0 * t) * Math.PI / 180.0;
			return origin + (float)Math.Cos(a) * axis1 + (float)Math.Sin(a) * axis2;
		}, "MakeEllipseInLine");
	}

	/// <summary>The cubic Bezier curve from anchor1 to anchor2 with its two control points.</summary>
	public static void MakeCurveInLine(VectorLine line, Vector3 anchor1, Vector3 control1, Vector3 anchor2, Vector3 control2, int segments, int index = 0)
	{
		Fill(line, segments, index, t =>
		{
			float u = 1 - t;
			return u * u * u * anchor1 + 3 * u * u * t * control1 + 3 * u * t * t * control2 + t * t * t * anchor2;
		}, "MakeCurveInLine");
	}

	/// <summary>Writes the points of a shape sampled at t from 0 to 1, from index on: two a segment on
	/// a discrete line, segments + 1 on a continuous one.</summary>
	static void Fill(VectorLine line, int segments, int index, Func<float, Vector3> at, string caller)
	{
		bool discrete = line.lineType == LineType.Discrete;
		int needed = discrete ? segments * 2 : segments + 1;
		if (segments < 1 || index < 0 || index + needed > line.PointCount)
		{
			Debug.LogError(caller + ": the line \"" + line.name + "\" needs " + (index + needed) + " points but has " + line.PointCount);
			return;
		}
		for (int s = 0; s < segments; s++)
		{
			if (discrete)
			{
				line.SetPoint(index + 2 * s, at((float)s / segments));
				line.SetPoint(index + 2 * s + 1, at((float)(s + 1) / segments));
			}
			else line.SetPoint(index + s, at((float)s / segments));
		}
		if (!discrete) line.SetPoint(index + segments, at(1));
	}
}

public static class VectorManager
{
	public static bool useDrawLine3D;

	/// <summary>Attaches the line to the object, which then shows it.</summary>
	public static void ObjectSetup(GameObject go, VectorLine line, Visibility visibility = Visibility.Dynamic, Brightness brightness = Brightness.None)
	{
		line.attachedTo = go;
	}
}

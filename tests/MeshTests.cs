/*
 * Loads the meshes scene through Kit and checks the meshes built in code by reading MeshFilter
 * meshes and component fields. Inspector changes arrive as set events and rebuilds as the R key,
 * and each later Kit.Play continues the same scene, so every step sees the state the previous one
 * left.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The meshes scene: meshes built in code, vertex labels, and the small components round
/// its camera.</summary>
public class MeshTests
{
	static Mesh MeshOf(string name) { return Kit.Get<MeshFilter>(name).mesh; }

	[Fact]
	public void TheQuadFollowsItsInspectorValuesEachFrame()
	{
		Kit.Load("meshes", "frames:2");
		// The last six indices repeat the first two triangles with reversed winding, so the quad
		// shows from both sides.
		Assert.Equal(new[] { 0, 1, 2, 0, 2, 3, 2, 1, 0, 3, 2, 0 }, MeshOf("Quad").triangles);
		// After iw becomes 2 and iz becomes 1, one more frame rebuilds the mesh, which moves
		// vertex 2 to (2, 1, 1) and sets uv[3] to (2, 0).
		Kit.Play("set:Quad/makeQuad.iw=2", "set:Quad/makeQuad.iz=1", "frames:1");
		Assert.Equal(new Vector3(2, 1, 1), MeshOf("Quad").vertices[2]);
		Assert.Equal(new Vector2(2, 0), MeshOf("Quad").uv[3]);
	}

	[Fact]
	public void TheSegmentedQuadIsRebuiltWithRAndRefusesBadSegmentCounts()
	{
		Kit.Load("meshes", "frames:2");
		// Twelve vertices and 72 indices fit 2 by 3 cells drawn on both sides: 6 cells × 2
		// triangles × 2 sides × 3 indices = 72, and vertex 8 is a third-row point at x 0.5, y 1/6.
		Assert.Contains("SegmentedQuad [Untagged] (3.00, 0.00, 0.00) mesh 12v/72i", Kit.Dump());
		Assert.Equal(new Vector3(0.5f, -0.5f + 2f / 3, 0), MeshOf("SegmentedQuad").vertices[8]);
		Kit.Play("set:SegmentedQuad/makeSegmentedQuadOptimized.widthSegments=0", "key:R");
		Assert.Contains("Please specify a number bigger than 0 for width and length segments", Kit.Log.ToString());
		// Both rejected settings leave the previous mesh in place, still 12v/72i.
		Kit.Play("set:SegmentedQuad/makeSegmentedQuadOptimized.widthSegments=300", "set:SegmentedQuad/makeSegmentedQuadOptimized.lengthSegments=300", "key:R");
		Assert.Contains("Please specify less segments", Kit.Log.ToString());
		Assert.Contains("mesh 12v/72i", Kit.Line("SegmentedQuad"));
		Kit.Play("set:SegmentedQuad/makeSegmentedQuadOptimized.widthSegments=1", "set:SegmentedQuad/makeSegmentedQuadOptimized.lengthSegments=1",
			"set:SegmentedQuad/makeSegmentedQuadOptimized.twoSides=false", "key:R");
		// One segment each way and a single side give just the four corners and two triangles.
		Assert.Contains("mesh 4v/6i", Kit.Line("SegmentedQuad"));
		Assert.Equal(new[] { 0, 2, 1, 1, 2, 3 }, MeshOf("SegmentedQuad").triangles);
	}

	[Fact]
	public void PolygonsLayOutAGridOfTriangles()
	{
		Kit.Load("meshes", "frames:1");
		polygons p = Kit.Get<polygons>("Polygons");
		// Nine vertices make a 3 by 3 grid over -0.5 to 0.5; each of the 4 cells adds 6 indices,
		// so Skip(18) reads the last cell.
		Assert.Equal(9, p.m2dVertices.Length);
		Assert.Equal(new Vector3(-0.5f, -0.5f, 0), p.m2dVertices[0]);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0), p.m2dVertices[8]);
		Assert.Equal(new[] { 0, 3, 1, 1, 3, 4 }, p.mTriangles.Take(6));
		Assert.Equal(new[] { 4, 7, 5, 5, 7, 8 }, p.mTriangles.Skip(18));
	}

	[Fact]
	public void PlanesOrigBuildsTheTubeWallsFromLevelOnesOutline()
	{
		Kit.Load("meshes", "frames:1");
		Mesh tube = MeshOf("LevelOne");
		// The tube uses LevelOne's outline points unchanged as its vertices; its 90 indices make
		// 30 triangles, and the log must not report failed triangles.
		Assert.Equal(LevelOne.linePoints, tube.vertices);
		int[] triangles = tube.triangles;
		Assert.Equal(90, triangles.Length);
		Assert.All(triangles, i => Assert.InRange(i, 0, 91));
		Assert.Equal(new[] { 89, 84, 78, 83, 89, 78, 88, 86, 84, 89, 88, 84 }, triangles.Skip(78));
		Assert.DoesNotContain("Failed setting triangles", Kit.Log.ToString());
	}

	[Fact]
	public void LabelsAppearAtEachVertexAfterTwoSeconds()
	{
		// At 1.9 seconds the two-second wait has not ended, and 0.2 seconds more takes it past.
		Kit.Load("meshes", "seconds:1.9");
		Assert.Empty(Kit.All<labels>());
		Kit.Play("seconds:0.2");
		labels[] all = Kit.All<labels>();
		Assert.Equal(new[] { "V0", "V1", "V2", "V3" }, all.Select(l => l.text));
		Vector3[] vertices = MeshOf("Quad").vertices;
		for (int v = 0; v < 4; v++)
		{
			Assert.Equal(vertices[v], all[v].pos);
			// pos holds the vertex in world space, while the label's own position is that vertex's
			// viewport point.
			Kit.Near(Camera.main.WorldToViewportPoint(vertices[v]), all[v].transform.position);
		}
	}

	[Fact]
	public void TheSpinnerCirclesItsPointOnTheEffectsLayerAndTheFollowerKeepsUp()
	{
		Kit.Load("meshes", "frames:1");
		Transform spinner = Kit.Find("Spinner").transform;
		Assert.Equal(gradient.fxLayer, spinner.gameObject.layer);
		Kit.Play("seconds:1");
		// The spinner orbits (2, 0, 0) about the Y axis at 40 degrees per second of Time.time; the
		// follower must match its position and facing, and that facing must have turned away from
		// the default forward.
		Kit.Near(Quaternion.AngleAxis(40 * Time.time, Vector3.up) * new Vector3(2, 0, 0), spinner.position);
		Transform follower = Kit.Find("Follower").transform;
		Kit.Near(spinner.position, follower.position);
		Kit.Near(spinner.forward, follower.forward);
		Assert.NotEqual(Vector3.forward, follower.forward);
	}

	[Fact]
	public void TheCamerasNearPlaneLiesOnTheWater()
	{
		Kit.Load("meshes", "frames:3");
		Camera cam = Camera.main;
		foreach (Vector3 onWater in new[] { new Vector3(0, -1, 5), new Vector3(3, -1, 20) })
		{
			// Both points lie on the water at y -1. Mapped to clip space and divided by w, their z
			// comes out as -1, the near plane of this projection, so points at depths 5 and 20
			// alike lie on it.
			Vector3 eye = cam.worldToCameraMatrix.MultiplyPoint(onWater);
			Vector4 c = cam.projectionMatrix * new Vector4(eye.x, eye.y, eye.z, 1);
			Assert.Equal(-1, c.z / c.w, 3);
		}
	}
}

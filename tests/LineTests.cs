/*
 * Loads each line scene through Kit, which resets the game's static fields, builds the scene and
 * plays scripted frames, key presses, drags and clicks. It then checks the result two ways: on the
 * text screen from Kit.Dump and Kit.Line, and in the components' own fields, read directly or
 * through Private. Events played later with Kit.Play continue the same scene without a reset, so
 * each step in a test builds on the state the earlier steps left.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The line scripts in the lines, circle, square and shapes scenes. Sliders sit at the
/// screen's top left: a drag at y 370 is halfway down one.</summary>
public class LineTests
{
	/// <summary>
	/// Reads a non-public instance field by reflection; a misspelt field name makes GetField return
	/// null, so the test fails with a NullReferenceException instead of an assertion message.
	/// </summary>
	static T Private<T>(object o, string field)
	{
		return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
	}

	[Fact]
	public void TheGraphDrawsTenValuesAsOneLineWithAxesAndLabels()
	{
		Kit.Load("lines", "frames:2");
		string screen = Kit.Dump();
		// The graph's ten values form one continuous line, while the axes' four points make two
		// separate segments, the first running along y 50.
		Assert.Contains("screen line GraphData:10 Continuous width 4.00 from (50.0, 95.0, 0.0) to (500.0, 175.0, 0.0)", screen);
		Assert.Contains("screen line Axes:4 Discrete width 3.00 from (50.0, 50.0, 0.0) to (500.0, 50.0, 0.0)", screen);
		Assert.All(Kit.Get<LineDemo>("Graph").data, v => Assert.InRange(v, 10, 49));
		Assert.Contains("label \"10\" label \"10\" label \"20\" label \"30\" label \"40\" label \"50\"", Kit.Line("Graph"));
	}

	[Fact]
	public void SpaceFlipsTheThinLineAndTheSlidersSetWidthAndAlpha()
	{
		Kit.Load("lines", "frames:2", "key:Space");
		// After one Space the thin line runs from the bottom left to the top right with width 0;
		// the second Space flips it to run from the top left to the bottom right, and the drags at
		// y 370 and 420 then set its width to 2 and its material's alpha to 0.75.
		Assert.Contains("MyLine:2 Discrete width 0.00 from (0.0, 0.0, 0.0) to (640.0, 480.0, 0.0)", Kit.Dump());
		Kit.Play("key:Space", "drag:20,370", "drag:60,420", "click:60,420");
		Assert.Contains("MyLine:2 Discrete width 2.00 from (0.0, 480.0, 0.0) to (640.0, 0.0, 0.0)", Kit.Dump());
		Assert.Equal(0.75f, Private<Material>(Kit.Get<VectorLineThinEx>("ThinLine"), "lineMaterial").color.a, 3);
	}

	[Fact]
	public void TheCircleSlidersSetRadiusSegmentsAndRotation()
	{
		Kit.Load("circle", "frames:2");
		Circle3DEx circle = Kit.Get<Circle3DEx>("Circle");
		// Before any slider moves, every circle point lies at radius 1.
		Assert.All(circle.linePoints, p => Assert.Equal(1, p.magnitude, 3));
		// Each drag is followed by a click on the same spot, and the three sliders end at radius
		// 5, 16 segments and rotation 270.
		Kit.Play("drag:20,370", "click:20,370", "drag:40,370", "click:40,370", "drag:60,420", "click:60,420");
		Assert.Equal(16, circle.segments);
		Assert.Equal(270, circle.rotation, 1);
		// A closed circle of 16 segments uses 17 points, the last repeating the first; the entries
		// past them stay zero, so linePoints keeps more entries than the current segment count
		// needs.
		Assert.All(circle.linePoints.Take(17), p => Assert.Equal(5, p.magnitude, 3));
		Assert.All(circle.linePoints.Skip(17), p => Assert.Equal(Vector3.zero, p));
		// Rotation 270 puts the first point at (0, -5, 0), and each next point is the one before
		// turned a further 360 / 16 = 22.5 degrees about Z.
		Kit.Near(new Vector3(0, -5, 0), circle.linePoints[0]);
		Kit.Near(Quaternion.AngleAxis(360f / 16, Vector3.forward) * circle.linePoints[0], circle.linePoints[1]);
	}

	[Fact]
	public void TheCircleGrowsPastTheSegmentCountItStartedWith()
	{
		// Segments is set to 10 before the first frames, so moving the slider to 16 needs
		// linePoints to grow to at least 17 entries; the radius stays 1 because only the segment
		// slider moved.
		Kit.Load("circle", "set:Circle/Circle3DEx.segments=10", "frames:2", "drag:40,370", "click:40,370");
		Circle3DEx circle = Kit.Get<Circle3DEx>("Circle");
		Assert.Equal(16, circle.segments);
		Assert.All(circle.linePoints.Take(17), p => Assert.Equal(1, p.magnitude, 3));
	}

	[Fact]
	public void TheSquareSliderSetsItsSide()
	{
		// One drag sets the side to 5, which puts the corners at ±2.5; the fifth point repeats the
		// first to close the square, and corners[2] is the corner opposite it.
		Kit.Load("square", "frames:2", "drag:20,370", "click:20,370");
		Vector3[] corners = Private<VectorLine>(Kit.Get<Square3DEx>("Square"), "myLine").points3;
		Assert.Equal(5, corners.Length);
		Kit.Near(new Vector3(-2.5f, -2.5f, 0), corners[0]);
		Kit.Near(new Vector3(2.5f, 2.5f, 0), corners[2]);
		Kit.Near(corners[0], corners[4]);
	}

	[Fact]
	public void TheEnemyShapesJoinACircleToTwoEllipsesWithAWidthAndColourEachSegment()
	{
		// With widthMask set to 4 before the first frame, the Euro shape's mask line shows 9
		// segments at width 2 and 9 at width 4, which accounts for its 18 widths; 9 of its colours
		// have full red.
		Kit.Load("shapes", "set:EnemiesEuro/enemiesEuro.widthMask=4", "frames:2");
		// Both enemy circle scripts must give the same layout: 16 points on the unit circle, then
		// 16 at x 3 and 16 at x -3 on unit circles in the Y-Z plane, plus joining points such as
		// p[80] at (1, 0, 0), p[83] at (3, 0, 0) and p[87] at (-3, 0, 0).
		foreach (VectorLine line in new[] { Kit.Get<enemiesCircle>("EnemiesCircle").squareLine, Kit.Get<enemiesCircleorig>("EnemiesCircleOrig").squareLine })
		{
			Vector3[] p = line.points3;
			Assert.Equal(44, line.widths.Length);
			Assert.Equal(44, line.colors.Length);
			Assert.All(p.Take(16), v => Assert.Equal(1, v.magnitude, 3));
			Assert.All(p.Skip(16).Take(16), v => { Assert.Equal(3, v.x, 3); Assert.Equal(1, new Vector3(0, v.y, v.z).magnitude, 3); });
			Assert.All(p.Skip(48).Take(16), v => Assert.Equal(-3, v.x, 3));
			Kit.Near(new Vector3(1, 0, 0), p[80]);
			Kit.Near(new Vector3(3, 0, 0), p[83]);
			Kit.Near(new Vector3(-3, 0, 0), p[87]);
		}
		enemiesEuro euro = Kit.Get<enemiesEuro>("EnemiesEuro");
		Assert.Equal(18, euro.lineWidths.Length);
		Assert.Equal(9, euro.lineColors.Count(c => c.r == 1));
		Assert.Contains("line MyMaskLine:36 from (0.0, -0.6, 0.0) to (-0.3, -0.2, 0.0) widths 2.00x9 4.00x9", Kit.Line("EnemiesEuro"));
		Assert.DoesNotContain("Error", Kit.Log.ToString());
	}

	[Fact]
	public void TheVerticalLineIsShortenedAtRandom()
	{
		Kit.Load("shapes", "frames:2");
		vLine v = Kit.Get<vLine>("VLine");
		// The line keeps its end points at y ±2 and is shortened only through its transform, whose
		// Y scale falls between 0.5 and 1.
		Assert.Equal(new[] { new Vector3(0, -2, 0), new Vector3(0, 2, 0) }, v.myLine.points3);
		Assert.InRange(v.transform.localScale.y, 0.5f, 1);
	}

	[Fact]
	public void ThePlaneIsOneQuadFromTheOutlineWithItsMiddlePoints()
	{
		Kit.Load("shapes", "frames:2");
		Plane plane = Kit.Get<Plane>("LevelOne_1");
		// The outline from (0, 0, 0) to (1, 0, 30) becomes one quad whose UVs repeat each vertex's
		// x and z and whose normals all point up; middle holds the midpoints of the two short
		// edges, and middleNormal[0] sits one unit above middle[0].
		Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 0, 30), new Vector3(0, 0, 30) }, plane.mesh.vertices);
		Assert.Equal(new[] { new Vector2(0, 0), new Vector2(1, 0), new Vector2(1, 30), new Vector2(0, 30) }, plane.mesh.uv);
		Assert.All(plane.mesh.normals, n => Kit.Near(Vector3.up, n));
		Kit.Near(new Vector3(0.5f, 0, 0), plane.middle[0]);
		Kit.Near(new Vector3(0.5f, 0, 30), plane.middle[1]);
		Kit.Near(new Vector3(0.5f, 1, 0), plane.middleNormal[0]);
		Assert.Contains("mesh 4v/6i line MyLine:8", Kit.Line("LevelOne_1"));
	}

	[Fact]
	public void TheBezierPatchesCurveFromAnchorToAnchorFollowTheAnchorsAndRBuildsThemAgain()
	{
		Kit.Load("shapes", "frames:2");
		simpleBezierPatch one = Kit.Get<simpleBezierPatch>("BezierPatch");
		simpleBezierPatch2 two = Kit.Get<simpleBezierPatch2>("BezierPatch2");
		// The first patch has 4 anchors, 8 control points (two per curve) and 4 curves of 51
		// points each; its curve from (-0.5, -0.5) to (-0.5, 0.5) bows out to x -1.25 at point 25,
		// its middle.
		Assert.Equal(4, one.anchorPoints.Length);
		Assert.Equal(8, one.controlPoints.Length);
		Assert.All(one.lines, l => Assert.Equal(51, l.points3.Length));
		Assert.StartsWith("BezierPatch [Untagged] (0.00, 0.00, 0.00) line lineLV:51 from (-0.5, -0.5, 0.0) to (-0.5, 0.5, 0.0) line lineTH:51 from (-0.5, 0.5, 0.0)", Kit.Line("BezierPatch"));
		Kit.Near(new Vector3(-1.25f, 0, 0), one.lines[0].points3[25]);
		// The second patch is a 4 by 4 grid of anchors one unit apart, ending at (1.5, 1.5); its
		// 24 curves link neighbours, 3 per row and 3 per column over 4 rows and 4 columns.
		Assert.Equal(16, two.anchorPoints.Length);
		Assert.Equal(24, two.lines.Count(l => l != null));
		Kit.Near(new Vector3(1.5f, 1.5f, 0), two.anchorPoints[15].transform.position);
		Assert.All(two.lines, l => Assert.Equal(1, (l.points3[50] - l.points3[0]).magnitude, 3));
		// After anchor 0 moves and one frame plays, the starts of both lines[0] and lines[12] must
		// follow it, so the curves take the anchors' current positions on the next frame.
		two.anchorPoints[0].transform.position = new Vector3(-2, -2, 0);
		Kit.Play("frames:1");
		Kit.Near(new Vector3(-2, -2, 0), two.lines[0].points3[0]);
		Kit.Near(new Vector3(-2, -2, 0), two.lines[12].points3[0]);
		VectorLine first = two.lines[0];
		// R must rebuild the curves as new VectorLine objects while keeping 24 curves in one patch
		// and 4 in the other.
		Kit.Play("key:R", "frames:1");
		Assert.NotSame(first, two.lines[0]);
		Assert.Equal(24, two.lines.Count(l => l != null));
		Assert.Equal(4, one.lines.Count(l => l != null));
		// "Anchor Point" is 12 characters long, so a digit at index 12 marks the first patch's
		// anchors and a space marks the second's; counts of 4 and 16 after R show that the rebuild
		// added no extra anchors.
		Assert.Equal(4, Kit.All<Transform>().Count(t => t.name.StartsWith("Anchor Point") && char.IsDigit(t.name[12])));
		Assert.Equal(16, Kit.All<Transform>().Count(t => t.name.StartsWith("Anchor Point ")));
		Assert.DoesNotContain("Error", Kit.Log.ToString());
	}
}

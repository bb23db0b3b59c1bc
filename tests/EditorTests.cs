using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level editor scene: a strip of 15 boxes seen from a camera at (7, 0, -12).</summary>
public class EditorTests
{
	[Fact]
	public void DraggingAHandleReshapesTheStripAndSavePrintsIt()
	{
		Kit.Load("editor", "frames:1");
		Assert.Equal(92, LevelEditor.linePoints.Length);
		Transform[] handles = Kit.All<Transform>().Where(t => t.name == "Handle(Clone)").ToArray();
		Assert.Equal(16, handles.Length);
		Kit.Near(new Vector3(0.5f, -0.5f, 0), handles[1].position);
		Kit.Play("drag:" + Kit.OnScreen(handles[1].position), "drag:95,300", "frames:1");
		Assert.True(handles[1].position.y > 1.5f);
		Vector3 moved = handles[1].position;
		Kit.Near(new Vector3(moved.x, moved.y, 0), LevelEditor.linePoints[1]);
		Kit.Near(new Vector3(moved.x, moved.y, 1), LevelEditor.linePoints[11]);
		Kit.Near(new Vector3(1.5f, -0.5f, 0), LevelEditor.linePoints[7]);
		Kit.Play("click:95,300", "set:LevelEditor/LevelEditor.saveMe=tube", "click:290,70");
		string saved = Kit.Log.ToString();
		Assert.Contains("/* level name =tube*/ rawLinePoints = (Vector3 (-0.5, -0.5, 0.0),Vector3 (" + moved.x.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ", " + moved.y.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture) + ", 0.0),", saved);
		Assert.Contains(",Vector3 (-0.5, -0.5, 0.0));", saved);
		Kit.Play("frames:1");
		Kit.Near(moved, handles[1].position);
	}

	[Fact]
	public void AStripAwayFromTheWorldOriginKeepsItsHandlesOnItsPointsAndItsDepth()
	{
		Kit.Load("editor", "frames:1");
		Kit.Find("Origin").transform.position = new Vector3(2, 1, 3);
		GameObject copy = (GameObject)Object.Instantiate(Kit.Find("LevelEditor"));
		Kit.Play("frames:1");
		Vector3[] points = copy.GetComponent<LevelEditor>().rawLinePoints;
		Kit.Near(new Vector3(1.5f, 0.5f, 3), points[0]);
		Kit.Near(new Vector3(2.5f, 0.5f, 3), points[1]);
		Kit.Near(new Vector3(2.5f, 0.5f, 4), points[3]);
		Kit.Near(new Vector3(1.5f, 0.5f, 4), points[90]);
	}

	[Fact]
	public void PlayerOneStepsABoxAPressAndBackFromTheRightEnd()
	{
		Kit.Load("editor", "frames:1");
		player_1 p = Kit.Get<player_1>("Player_1");
		Kit.Play("key:RightArrow", "seconds:0.3");
		Assert.Equal(6, p.currentIndex);
		Kit.Play("key:LeftArrow", "seconds:0.3", "key:LeftArrow", "seconds:0.3");
		Assert.Equal(0, p.currentIndex);
		p.currentIndex = 78;
		Kit.Play("hold:RightArrow", "seconds:1", "up:RightArrow", "seconds:0.3");
		Assert.Equal(86, p.currentIndex);
		Kit.Near(LevelEditor.linePoints[86], Kit.Find("Player_1").transform.position);
		Kit.Play("key:LeftArrow", "seconds:0.5");
		Assert.Equal(84, p.currentIndex);
	}

	[Fact]
	public void PlayerTwoStepsBetweenBoxCentresAndTheMarkersFollowItsBox()
	{
		Kit.Load("editor", "frames:1", "key:RightArrow", "seconds:0.3");
		Kit.Near(new Vector3(1, -0.5f, 0), Kit.Find("Player_2").transform.position);
		Kit.Near(new Vector3(0.6f, -0.5f, 0), Kit.Find("Left").transform.position);
		Kit.Near(new Vector3(1.4f, -0.5f, 0), Kit.Find("Right").transform.position);
		Kit.Play("hold:RightArrow", "seconds:4", "up:RightArrow", "seconds:0.3");
		Assert.Equal(14, Kit.Get<player_2>("Player_2").currentIndex);
		Kit.Play("key:LeftArrow", "seconds:0.3");
		Assert.Equal(13, Kit.Get<player_2>("Player_2").currentIndex);
		Kit.Near(new Vector3(13.4f, -0.5f, 0), Kit.Find("Right").transform.position);
	}
}

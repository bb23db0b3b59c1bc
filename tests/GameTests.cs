using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The tube shooter, run from the game scene with keys and clicks.</summary>
public class GameTests
{
	static readonly Vector3 rest = new Vector3(10, 0, -50);

	/// <summary>A later start: the intro plays, then Z starts the game with the player on lane 0.</summary>
	static void StartGame(params string[] events)
	{
		Kit.Fresh();
		Persist.skipTutorial = true;
		Kit.Build("game", "seconds:2.2", "key:Z");
		Kit.Play(events);
	}

	static Vector3 Normal(int lane) { return Planes1.playerRot[lane] - Planes1.playerPos[lane]; }

	[Fact]
	public void TubeHasFifteenLanesFacingInwardWithTheirCollidersAndBorders()
	{
		Kit.Load("game", "frames:1");
		Assert.Equal(15, Planes1.playerPos.Length);
		Kit.Near(new Vector3(-4.9f, 2.95f, 0), Planes1.playerPos[0]);
		Kit.Near(new Vector3(-4.9f, 2.95f, 20), Planes1.enemyPos[0]);
		for (int i = 0; i < 15; i++)
		{
			Assert.Equal(1, Normal(i).magnitude, 3);
			Assert.Equal(0, Normal(i).z, 3);
			Assert.True(Vector3.Dot(Normal(i), new Vector3(0, 1, 0) - Planes1.playerPos[i]) > 0);
			Kit.Near(Planes1.playerPos[i] + new Vector3(0.05f, 0, -0.05f), Kit.Find("BottomCollider[" + i + "]").transform.position);
			Kit.Near(Planes1.enemyPos[i], Kit.Find("TopCollider[" + i + "]").transform.position);
		}
		foreach (string border in new[] { "BorderNear", "BorderFar", "BorderFarEnemy", "BorderPlegmaEnemy" })
			Assert.Equal(border, Kit.Find(border).tag);
		Assert.Contains("LevelOne [Untagged] (0.00, 0.00, 0.00) line MyLine:92", Kit.Dump());
	}

	[Fact]
	public void ArrowKeysStepThePlayerWithinTheLanesAndTheCameraFollows()
	{
		StartGame("key:LeftArrow", "seconds:0.3");
		Assert.Equal(0, playerOne.playerIndex);
		float cameraX = Camera.main.transform.position.x;
		playerOne.playerIndex = 13;
		Kit.Play("hold:RightArrow", "seconds:1", "up:RightArrow");
		Assert.Equal(14, playerOne.playerIndex);
		Kit.Near(Planes1.playerPos[14], Kit.Find("Player").transform.position);
		Assert.True(Camera.main.transform.position.x > cameraX + 4);
	}

	[Fact]
	public void ZFiresABulletDownTheTubeThatRestsAtTheFarBorder()
	{
		StartGame("frames:10");
		Transform shot = Kit.Find("playerBullet[0]").transform;
		Assert.Equal(Planes1.playerPos[0].x, shot.position.x, 3);
		Assert.InRange(shot.position.z, 3, 5);
		Kit.Play("seconds:1");
		Kit.Near(new Vector3(0, 0, -50), shot.position);
		Kit.Play("key:Z", "frames:5");
		Assert.True(Kit.Find("playerBullet[1]").transform.position.z > 0);
	}

	[Fact]
	public void EnemiesComeDownTheirLaneEveryLagSecondsAndTurnTowardThePlayer()
	{
		StartGame();
		EnemyMove1[] enemies = Kit.All<EnemyMove1>();
		int Out() { return enemies.Count(e => e.transform.position != rest); }
		Kit.Play("seconds:3");
		int count = Out();
		Kit.Play("seconds:3");
		Assert.True(Out() > count);
		foreach (EnemyMove1 e in enemies.Where(e => e.transform.position != rest))
		{
			Vector3 start = Planes1.enemyPos[e.currentIndex] + 0.25f * Normal(e.currentIndex);
			Kit.Near(start, new Vector3(e.transform.position.x, e.transform.position.y, start.z));
			Assert.InRange(e.transform.position.z, 0, 20);
		}
		EnemyMove1 first = enemies[0];
		int lane = first.currentIndex;
		float z = first.transform.position.z;
		Kit.Play("seconds:1");
		Assert.Equal(z - 2, first.transform.position.z, 1);
		Kit.Play("seconds:12");
		Assert.Equal(0, first.currentIndex);
		Assert.True(first.stop);
		Kit.Near(Planes1.playerPos[0] - 0.25f * Normal(0), first.transform.position);
		Assert.NotEqual(0, lane);
	}

	[Fact]
	public void AnEnemyOnThePlayersLaneFiresDownIt()
	{
		StartGame("key:RightArrow", "seconds:0.3", "key:RightArrow", "seconds:0.3", "key:RightArrow", "seconds:0.5");
		float laneX = Planes1.playerPos[3].x + 0.25f * Normal(3).x;
		BulletEnemy[] shots = Kit.All<BulletEnemy>().Where(b => System.Math.Abs(b.transform.position.x - laneX) < 0.01f).ToArray();
		Assert.NotEmpty(shots);
		float z = shots[0].transform.position.z;
		Kit.Play("frames:5");
		Assert.Equal(z - 0.3f, shots[0].transform.position.z, 2);
	}

	[Fact]
	public void AShotEnemyExplodesAndScoresAndTheFifteenthKillUpgradesTheWave()
	{
		StartGame("seconds:5.5", "key:RightArrow", "seconds:0.3", "key:RightArrow", "seconds:0.3", "key:RightArrow", "seconds:0.3");
		EnemyMove1 target = Kit.Get<EnemyMove1>("Enemy[0]");
		Assert.Equal(3, target.currentIndex);
		enemyPool pool = Kit.Get<enemyPool>("EnemyPool");
		pool.wave = 1;
		Persist.enemiesKilled = 14;
		Kit.Play("key:Z", "seconds:0.5");
		Assert.Equal(100, score.du);
		Kit.Near(rest, target.transform.position);
		Assert.Contains(Kit.All<Transform>(), t => t.name == "enemySmoke[0]" && t.position.z > 0 && t.position.z < 10);
		Assert.Equal(0, Persist.enemiesKilled);
		Assert.False(puppateer.reset);
		Assert.Equal("Enemy\nupgrade", Kit.Get<TextMesh>("Text").text);
		Assert.True(Kit.Get<AudioSource>("FXenemyUpgrade").isPlaying);
		Kit.Play("seconds:3");
		Assert.Equal(2, pool.wave);
		Assert.Equal(2, pool.lag);
		Assert.All(Kit.All<EnemyMove1>(), e => Assert.Equal(-2.3f, e.speed, 3));
		Assert.All(Kit.All<enemyBulletPool>(), b => Assert.Equal(-3.9f, b.speed, 3));
		Assert.Equal(-2.3f, Persist.enemySpeed, 3);
	}

	[Fact]
	public void AShotEnemyBulletScoresFifty()
	{
		StartGame("key:RightArrow", "seconds:0.3", "key:RightArrow", "seconds:0.3", "key:RightArrow", "seconds:0.3", "key:Z", "seconds:1");
		Assert.True(score.enemiesKilled > 0);
		Assert.Equal(50 * score.enemiesKilled, score.du);
		Assert.Equal(0, Persist.enemiesKilled);
	}

	static void ShotByEnemyZero()
	{
		Kit.Play("key:RightArrow", "seconds:0.3", "key:RightArrow", "seconds:0.3", "key:RightArrow", "seconds:8");
	}

	[Fact]
	public void AnEnemyBulletTakesALifeAndTheLevelReloads()
	{
		StartGame();
		ShotByEnemyZero();
		Assert.Equal(2, Persist.lives);
		Assert.Equal(0, Kit.Get<GUITexture>("Life3").pixelInset.width);
		Assert.Equal(32, Kit.Get<GUITexture>("Life2").pixelInset.width);
		Assert.Equal("Player killed", Kit.Get<TextMesh>("Text").text);
		Assert.True(Kit.Get<AudioSource>("FXplayerKilled").isPlaying);
		Kit.Play("seconds:3.1");
		Assert.Equal(2, Persist.lives);
		Assert.Single(Kit.All<Persist>());
		Assert.Equal(0, Kit.Get<GUITexture>("Life3").pixelInset.width);
		Assert.Equal("Press z key \nto Start", Kit.Get<TextMesh>("Text").text);
	}

	[Fact]
	public void TheLastLifeEndsTheGameSendsTheStatsAndStartsAgain()
	{
		Kit.Fresh();
		Persist.skipTutorial = true;
		Persist.lives = 1;
		score.du = 250;
		Kit.Build("game", "seconds:2.2", "key:Z");
		ShotByEnemyZero();
		Assert.Equal(0, Kit.Get<GUITexture>("Life1").pixelInset.width);
		Assert.Equal("Game Over", Kit.Get<TextMesh>("Text").text);
		Kit.Play("seconds:3.1");
		Assert.Contains("ExternalCall: kongregate.stats.submit(Score, 250)", Kit.Log.ToString());
		Assert.Contains("ExternalCall: kongregate.stats.submit(EnemiesKilled, 0)", Kit.Log.ToString());
		Assert.Equal(3, Persist.lives);
		Assert.Equal(0, score.du);
		Assert.Equal(32, Kit.Get<GUITexture>("Life3").pixelInset.width);
	}

	[Fact]
	public void TheFirstStartTeachesThenWaitsForZAndALaterStartPlaysTheIntro()
	{
		Kit.Load("game", "frames:3");
		TextMesh board = Kit.Get<TextMesh>("Text");
		Assert.Equal("Tutorial", board.text);
		Kit.Play("seconds:4");
		Assert.Equal("To move \nthe player", board.text);
		Kit.Play("seconds:12");
		Assert.Equal("Press z key \nto Start", board.text);
		Assert.Equal(0, Time.timeScale);
		Transform enemy = Kit.Find("Enemy[0]").transform;
		float z = enemy.position.z;
		Kit.Play("seconds:1");
		Assert.Equal(z, enemy.position.z);
		Kit.Play("key:Z", "seconds:1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Persist.skipTutorial);
		Assert.True(enemy.position.z < z - 1.5f);

		Application.LoadLevel(0);
		Kit.Play("frames:1", "seconds:2.2");
		Assert.Equal("Press z key \nto Start", Kit.Get<TextMesh>("Text").text);
		Assert.Equal(0, Time.timeScale);
		Kit.Play("key:Z");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void OnePersistAndWebObjectStayAcrossReloadsAndTheWebPageFillsTheUser()
	{
		Kit.Load("game", "frames:2");
		Application.LoadLevel(0);
		Kit.Play("frames:2");
		Assert.Single(Kit.All<Persist>());
		Assert.Single(Kit.All<MyUnityObject>());
		Assert.Equal(1, Kit.Log.ToString().Split("initAPI").Length - 1);
		Assert.Equal(2, Kit.All<DoNotDestroy>().Length);
		Assert.Empty(Kit.All<DestroyIfExists>());
		Kit.Play("send:MyUnityObject/OnKongregateAPILoaded=7|ann|tok");
		MyUnityObject web = Kit.Get<MyUnityObject>("MyUnityObject");
		Assert.True(web.isKongregate);
		Assert.Equal(7, web.userId);
		Assert.Equal("ann", web.username);
		Assert.Equal("tok", web.gameAuthToken);
	}

	[Fact]
	public void ClickingTheSoundTextTurnsSoundOffAndOn()
	{
		Kit.Load("game", "frames:2");
		string where = Kit.OnScreen(Kit.Find("AudioManager").transform.position);
		Assert.Equal(1, Persist.soundLevel);
		Kit.Play("click:" + where);
		Assert.Equal(0, Persist.soundLevel);
		Assert.Equal("Sound off", Kit.Get<TextMesh>("AudioManager").text);
		Kit.Play("click:" + where);
		Assert.Equal(1, Persist.soundLevel);
		Assert.Equal("Sound on", Kit.Get<TextMesh>("AudioManager").text);
	}
}

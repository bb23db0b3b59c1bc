// The scenes, built in code as the Unity editor's scene files would hold them: objects with their
// components and inspector values, prefabs as inactive objects, materials and sound clips.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Obj adds each object it makes to built, so Obj works only while Build is running a builder.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Program.Main accepts a scene only if its name is listed here, and Builder needs a case for
	/// every name or Load throws ArgumentException.
	/// </summary>
	public static readonly string[] Names = { "game", "music", "editor", "lines", "circle", "square", "shapes", "meshes", "physics", "misc" };
	/// <summary>
	/// Holds the objects made by Obj in the current build. Build starts a new list each time, so a
	/// rebuild activates only its own objects.
	/// </summary>
	static List<GameObject> built;

	/// <summary>Builds the scene and registers its builder for Application.LoadLevel.</summary>
	public static void Load(string name)
	{
		// Marks every object of an earlier scene destroyed and sets time, frame count, input and
		// loaded level back to zero.
		Engine.Reset();
		// A fixed seed makes Random give the same draws on every run with the same events.
		UnityEngine.Random.seed = 1;
		Action build = Builder(name);
		// The level number is ignored. Application.LoadLevel of any index rebuilds this same scene
		// once Engine.LoadPending has destroyed the objects that are not kept.
		Engine.LevelBuilder = level => Build(build);
		Build(build);
	}

	/// <summary>
	/// Maps a name from Names to the code that fills its scene. The small circle and square scenes
	/// are built inline.
	/// </summary>
	static Action Builder(string name)
	{
		switch (name)
		{
			case "game": return Game;
			case "music": return Music;
			case "editor": return Editor;
			case "lines": return Lines;
			case "circle": return () => { MainCamera(new Vector3(0, 0, -10)); Obj("Circle").Add<Circle3DEx>(c => c.segments = 30); };
			case "square": return () => { MainCamera(new Vector3(0, 0, -10)); Obj("Square").Add<Square3DEx>(); };
			case "shapes": return Shapes;
			case "meshes": return Meshes;
			case "physics": return PhysicsScene;
			case "misc": return Misc;
		}
		throw new ArgumentException("no scene " + name);
	}

	/// <summary>Objects are made inactive and filled in, then woken together as a loaded scene is.</summary>
	static void Build(Action build)
	{
		// The builder fills this list through Obj with inactive objects. They are activated only
		// after the whole scene exists, so no script wakes while another object is still missing
		// or half set.
		built = new List<GameObject>();
		build();
		foreach (GameObject go in built) go.active = true;
	}

	static GameObject Obj(string name, Vector3 position = default(Vector3), string tag = "Untagged")
	{
		// Starting from an inactive object lets components and their values be added before any
		// script wakes.
		GameObject go = Prefab(name);
		go.tag = tag;
		go.transform.position = position;
		// Listing the object here is what makes Build activate it. Objects from Prefab alone are
		// never listed.
		built.Add(go);
		return go;
	}

	/// <summary>An asset: inactive, so only its clones wake.</summary>
	static GameObject Prefab(string name)
	{
		GameObject go = new GameObject(name);
		go.active = false;
		return go;
	}

	static T Add<T>(this GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		// The set action runs once, right after the component is added. A null action leaves the
		// component's defaults.
		if (set != null) set(c);
		return c;
	}

	static GameObject Box(this GameObject go, float x, float y, float z)
	{
		go.Add<BoxCollider>();
		go.transform.localScale = new Vector3(x, y, z);
		// Returns the object so calls can chain, as in Prefab(name).Box(x, y, z).Add<T>().
		return go;
	}

	static AudioSource Sound(this GameObject go, float seconds = 1, int frequency = 8000)
	{
		// The clip lasts seconds × frequency samples. For example, Sound(2) gives 2 × 8000 = 16000
		// samples, which an AudioSource advancing 0.02 s a frame plays through in 100 frames.
		return go.Add<AudioSource>(a => a.clip = new AudioClip(go.name, (int)(seconds * frequency), frequency));
	}

	/// <summary>
	/// Each call makes a new Material, even when the name has been used before.
	/// </summary>
	static Material Mat(string name) { return new Material("Diffuse") { name = name }; }

	static Camera MainCamera(Vector3 position)
	{
		// Tagged MainCamera, the tag that Unity's Camera.main looks for.
		return Obj("Main Camera", position, "MainCamera").Add<Camera>();
	}

	/// <summary>The tube shooter (level 0).</summary>
	static void Game()
	{
		Obj("Persist").Add<Persist>();
		MyUnityObject web = Obj("MyUnityObject").Add<MyUnityObject>();
		// Over lane 0, where the player starts.
		MainCamera(new Vector3(-4.64f, 2.52f, -10)).gameObject.Add<SmoothFollow2D>(s => s.height = 0.5f);
		Obj("Tube").Add<Planes1>(p => p.useMaterial = Mat("Tube"));
		Obj("LevelOne").Add<LevelOne>(l => l.useMaterial = Mat("Line"));
		// Border stays an inactive prefab carrying both border scripts. Colliders receives it as
		// the prefab it clones.
		GameObject border = Prefab("Border").Box(1, 1, 1);
		border.Add<BottomBorderCollider>();
		border.Add<TopBorderCollider>();
		Obj("Colliders").Add<Colliders>(c => c.prefab = border);

		// One message board is shared by the enemy pool, Lives and Intro.
		text board = Obj("Text", new Vector3(0, 4.5f, 0)).Add<TextMesh>().gameObject.Add<text>();
		Obj("Score", new Vector3(4, 4.5f, 0)).Add<TextMesh>().gameObject.Add<score>();

		GameObject enemyBullet = Prefab("enemyBullet").Box(0.3f, 0.3f, 0.3f);
		enemyBullet.Add<BulletEnemy>();
		GameObject smoke = Prefab("Smoke");
		// Every enemy clone carries its own bullet and smoke pools. enemySmokePool.Start makes
		// nrOfSmokes (3) clones of the empty Smoke prefab at its rest point.
		GameObject enemy = Prefab("Enemy").Box(1, 1, 1);
		enemy.Add<EnemyMove1>(e => e.rotSpeed = 180);
		enemy.Add<enemyBulletPool>(b => b.prefab = enemyBullet);
		enemy.Add<enemySmokePool>(s => s.prefab = smoke);
		enemyPool pool = Obj("EnemyPool").Add<enemyPool>(p =>
		{
			p.prefab = enemy;
			p.speed = -2;
			p.speedOfBullets = -3;
			p.stamina = 1;
			p.bulletRestPoint = new Vector3(20, 0, -50);
			p.text = board;
		});

		// playerOne.Start clones this prefab nrOfBullets (10) times at (0, 0, -50) and tags each
		// clone playerBullet. The Player's own box collider is what lets its OnTriggerEnter notice
		// enemy bullets.
		GameObject shot = Prefab("Bullet1").Box(0.3f, 0.3f, 0.3f);
		shot.Add<Bullet1>();
		playerOne player = Obj("Player", default(Vector3), "Player").Box(1, 1, 1).Add<playerOne>(p => p.prefab = shot);

		GUITexture[] icons = new GUITexture[3];
		for (int i = 0; i < 3; i++)
		{
			// Icons sit 40 px apart starting at x = 10: their insets are at x 10, 50 and 90, all
			// at y 440 and 32 × 32 in size.
			Rect inset = new Rect(10 + 40 * i, 440, 32, 32);
			icons[i] = Obj("Life" + (i + 1)).Add<GUITexture>(g => g.pixelInset = inset);
		}
		Lives lives = Obj("Lives").Add<Lives>(l =>
		{
			l.life1 = icons[0];
			l.life2 = icons[1];
			l.life3 = icons[2];
			l.myText = "Player killed";
			l.text = board;
			l.MyUnityObject = web;
		});
		// This can only be set once Lives exists. playerOne.OnTriggerEnter raises lives.minusOne
		// through this link.
		player.lives = lives;
		Intro intro = Obj("Intro").Add<Intro>(i => i.text = board);
		puppateer director = Obj("Puppateer").Add<puppateer>(p =>
		{
			p.intro = intro;
			p.enemyPool = pool;
		});
		// Intro and Lives point back at the director, so these links wait until the director has
		// been made.
		intro.puppateer = director;
		lives.puppateer = director;

		// In front of the borders, below and right of the camera's view centre: a click at (458, 136)
		// finds it.
		GameObject sound = Obj("AudioManager", new Vector3(-3.31f, 1.52f, -6)).Box(1, 0.4f, 0.1f);
		// The TextMesh starts as "Sound on", the same text textSoundOnOff.DisplayOnText writes.
		// AudioManager switches the text through onOff.
		textSoundOnOff onOff = sound.Add<TextMesh>(t => t.text = "Sound on").gameObject.Add<textSoundOnOff>();
		sound.Add<AudioManager>(a => a.textSoundOnOff = onOff);

		// Each effect gets a one-second clip of 8000 samples. Each soundTrigger subclass has its
		// own static play flag, so raising FXenemyExplode.play starts only this source.
		Obj("FXenemyExplode").Sound().gameObject.Add<FXenemyExplode>();
		Obj("FXplayerExplosion").Sound().gameObject.Add<FXplayerExplosion>();
		Obj("FXgameOver").Sound().gameObject.Add<FXgameOver>();
		Obj("FXplayerKilled").Sound().gameObject.Add<FXplayerKilled>();
		Obj("FXenemyUpgrade").Sound().gameObject.Add<FXenemyUpgrade>();
		Obj("Kept").Add<DoNotDestroy>();
		Obj("OncePerLevel").Add<DestroyIfExists>();
	}

	static action Ramp(int start, int end, float from, float to)
	{
		// The AudioSource is changed through the property name m_Volume, going from startValue to
		// endValue between measureStart and measureEnd.
		return new action { component = "AudioSource", property = "m_Volume", measureStart = start, measureEnd = end, startValue = from, endValue = to };
	}

	static void Pattern<T>(string name, params action[] actions) where T : MonoBehaviour
	{
		// Reflection sets animClip and actions by name on whichever pattern type is given. A type
		// lacking either field makes GetField return null, and SetValue then throws.
		T p = Obj(name).Add<T>();
		typeof(T).GetField("animClip").SetValue(p, new AnimationClip { name = name });
		typeof(T).GetField("actions").SetValue(p, actions);
	}

	/// <summary>The music sequencer: a two-second, sixteen-step clip drives the decks and patterns.</summary>
	static void Music()
	{
		// A two-second clip: 16000 samples at 8000 Hz, played through in 100 frames of 0.02 s.
		Obj("Metronome").Sound(2).gameObject.Add<metronome32>();
		Obj("Deck4").Sound().gameObject.Add<Deck4>();
		Obj("Deck16ArpFilter").Sound(2).gameObject.Add<Deck16ArpFilter>();
		AudioSource bass = Obj("Deck16Bass").Sound(2);
		bass.gameObject.Add<Deck16Bass>();
		AudioSource lead = Obj("Deck16Lead").Sound(2);
		lead.gameObject.Add<Deck16Lead>();
		Pattern<pattern>("Pattern", Ramp(1, 9, 0, 1), Ramp(9, 17, 1, 0));
		Pattern<pattern16ArpFilter>("Pattern16ArpFilter", Ramp(1, 17, 0, 1));
		Pattern<pattern16Bass>("Pattern16Bass", Ramp(4, 12, 1, 0.5f));
		Pattern<pattern4a>("Pattern4a", Ramp(1, 9, 0.2f, 1));
		Pattern<pattern4BassWild>("Pattern4BassWild", Ramp(2, 10, 1, 0));
		Obj("DJ").Add<instrumentDj>(d =>
		{
			d.Deck1 = lead;
			d.Deck2 = bass;
		});
		Obj("InstrumentPlayer").Add<instrumentPlayer>();
	}

	/// <summary>The level editor: the strip with its handles, and the two players that walk it.</summary>
	static void Editor()
	{
		MainCamera(new Vector3(7, 0, -12));
		GameObject origin = Obj("Origin");
		GameObject handle = Prefab("Handle").Box(0.3f, 0.3f, 0.3f);
		handle.Add<Rigidbody>();
		// The handle prefab, with its Rigidbody and drag script, is given to LevelEditor as
		// myInput.
		handle.Add<DragRigidbodyII>();
		Obj("LevelEditor").Add<LevelEditor>(e =>
		{
			e.origin = origin;
			e.myInput = handle;
			e.depth = 1;
			e.saveMe = "level1";
		});
		Obj("Player_1").Add<player_1>(p => p.lag = 0.2f);
		Obj("Player_2").Add<player_2>(p => p.lag = 0.2f);
		Obj("Left").Add<left>();
		Obj("Right").Add<right>();
	}

	static void Lines()
	{
		MainCamera(new Vector3(0, 0, -10));
		Obj("Graph").Add<LineDemo>(l =>
		{
			l.colors = new Color[9];
			// Green rises by 1/9 per entry. Colour 0 is (1, 0, 0), pure red, and colour 8 is (1,
			// 0.89, 0).
			for (int i = 0; i < 9; i++) l.colors[i] = new Color(1, i / 9f, 0);
			l.lineMat = Mat("Graph");
		});
		Obj("ThinLine").Add<VectorLineThinEx>();
	}

	/// <summary>The enemy shapes, a vertical line, the one-quad plane and the Bezier patches.</summary>
	static void Shapes()
	{
		MainCamera(new Vector3(0, 0, -10));
		Material mask = Mat("Mask");
		// enemiesCircle and enemiesCircleorig have the same inspector fields.
		Action<dynamic> circle = e =>
		{
			// e is dynamic, so these fields are bound by name when the lambda runs. A type lacking
			// one fails there with a RuntimeBinderException, not at compile time.
			e.linePoints = new Vector3[88];
			e.maskMaterial = mask;
			e.width = 2;
			e.color = Color.red;
			e.radius = 1;
			e.radiusMultiplier = 1;
		};
		Obj("EnemiesCircle").Add<enemiesCircle>(e => circle(e));
		Obj("EnemiesCircleOrig", new Vector3(0, 3, 0)).Add<enemiesCircleorig>(e =>
		{
			circle(e);
			e.textureScale = 1;
		});
		Obj("EnemiesEuro", new Vector3(0, -3, 0)).Add<enemiesEuro>(e =>
		{
			e.maskMaterial = mask;
			e.width = 2;
			e.widthMask = 6;
			e.color = Color.red;
			e.colorMask = Color.black;
		});
		Obj("VLine", new Vector3(4, 0, 0)).Add<vLine>(v => v.lineWidth = 2);
		GameObject plane = Obj("LevelOne_1", new Vector3(0, -5, 0));
		plane.Add<LevelOne_1>(l => l.useMaterial = Mat("Line"));
		plane.Add<Plane>(p => p.useMaterial = Mat("Plane"));
		Obj("BezierPatch").Add<simpleBezierPatch>(b =>
		{
			b.myPrefab = Prefab("Point");
			b.lineMaterial = Mat("Bezier");
			b.lineWidth = 2;
		});
		Obj("BezierPatch2").Add<simpleBezierPatch2>(b =>
		{
			b.anchor = Prefab("Anchor");
			b.control = Prefab("Control");
			b.lineMaterial = Mat("Bezier");
			b.lineWidth = 2;
			b.patchWidth = 3;
			b.patchLength = 3;
		});
	}

	/// <summary>Meshes built in code, the vertex labels, and small components round a camera with an
	/// oblique near plane.</summary>
	static void Meshes()
	{
		GameObject water = Obj("Water", new Vector3(0, -1, 0));
		// ObliqueNear takes the water's transform as its plane. The water sits at y -1, two units
		// below the camera.
		MainCamera(new Vector3(0, 1, -10)).gameObject.Add<ObliqueNear>(o => o.plane = water.transform);
		GameObject label = Prefab("Label");
		label.Add<labels>();
		GameObject quad = Obj("Quad");
		quad.Add<makeQuad>(q => q.useMaterial = Mat("Quad"));
		// labelManager gets the inactive Label prefab, which carries the labels script.
		quad.Add<labelManager>(l => l.Prefab = label);
		Obj("SegmentedQuad", new Vector3(3, 0, 0)).Add<makeSegmentedQuadOptimized>(q =>
		{
			q.widthSegments = 2;
			q.lengthSegments = 3;
			q.twoSides = true;
			q.useMaterial = Mat("Quad");
		});
		Obj("Polygons").Add<polygons>(p =>
		{
			p.widthSegments = 2;
			p.lengthSegments = 2;
		});
		GameObject level = Obj("LevelOne", new Vector3(0, 0, 5));
		level.Add<LevelOne>(l => l.useMaterial = Mat("Line"));
		level.Add<PlanesOrig>(p => p.useMaterial = Mat("Tube"));
		GameObject spinner = Obj("Spinner", new Vector3(2, 0, 0));
		spinner.Add<rotate>(r => r.axis = Vector3.up);
		// The follower tracks the spinner, which rotates about the up axis.
		Obj("Follower").Add<FollowTransform>(f =>
		{
			f.targetTransform = spinner.transform;
			f.faceForward = true;
		});
	}

	static void PhysicsScene()
	{
		MainCamera(new Vector3(0, 0, -10));
		Obj("Ball", new Vector3(-3, -2, 0)).Box(1, 1, 1).Add<RollABall>(r => r.speed = 500);
		GameObject crate = Obj("Crate").Box(1, 1, 1);
		crate.Add<Rigidbody>();
		// A crate with a Rigidbody and DragRigidbodyII, for the click and drag events to reach.
		crate.Add<DragRigidbodyII>();
	}

	static void Misc()
	{
		// Creates the Documents folder in the working directory before any script of this scene
		// runs. The call does nothing if the folder already exists.
		System.IO.Directory.CreateDirectory("Documents");
		Obj("Pause").Add<PauseGarmeria>();
		Obj("LoadSave").Add<LoadSave>();
		GameObject rest = Obj("Rest", new Vector3(0, -10, 0));
		GameObject bullet = Prefab("Bullet").Box(0.3f, 0.3f, 0.3f);
		bullet.Add<Bullet>();
		Obj("BulletPool").Add<BulletPool>(b =>
		{
			b.bulletPrefab = bullet;
			// BulletPool gets the Rest object's transform, ten units below the origin, as its
			// restPoint.
			b.restPoint = rest.transform;
		});
		// A wall where the pool shoots from: a shot hits it in the next physics step.
		Obj("Wall").Box(1, 1, 1);
		Obj("NewBehaviourScript").Add<NewBehaviourScript>();
	}
}

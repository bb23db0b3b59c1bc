// Stand-in for the Unity engine's player loop and services (UnityEngine): Engine runs frames for the
// host and prints the screen; Time, Application, Debug, Screen, PlayerPrefs and Input are the
// engine's static classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	/// <summary>The host's handle on the engine: Frame runs one 0.02 s frame, Dump prints what the
	/// screen shows, LevelBuilder builds a level for Application.LoadLevel.</summary>
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		public static Action<int> LevelBuilder;
		public static int FrameCount { get; private set; }

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal static readonly List<VectorLine> lines = new List<VectorLine>();
		internal static readonly Dictionary<GameObject, List<string>> gui = new Dictionary<GameObject, List<string>>();
		internal static GameObject guiOwner;
		static double time, fixedTime;
		static int pendingLevel = -1;

		/// <summary>Forgets every object and resets time, input and level, for a fresh scene.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear(); toStart.Clear(); coroutines.Clear(); toDestroy.Clear(); lines.Clear(); gui.Clear();
			time = fixedTime = 0;
			FrameCount = 0;
			pendingLevel = -1;
			Time.Set(0, 0);
			Time.timeScale = 1;
			Application.loadedLevel = 0;
			Input.Clear();
		}

		internal static IEnumerable<GameObject> Objects() { return objects.ToArray(); }
		internal static void Register(GameObject go) { objects.Add(go); }

		internal static Type FindType(string name)
		{
			Type t;
			if (types.TryGetValue(name, out t)) return t;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) break;
			}
			return types[name] = t;
		}

		/// <summary>Runs one frame: Start, fixed steps with physics, mouse clicks, Update, coroutines,
		/// LateUpdate, OnPreCull, OnGUI, then destroys and a pending level load.</summary>
		public static void Frame()
		{
			float dt = FrameTime * Time.timeScale;
			time += dt;
			Time.Set((float)time, dt);
			RunStarts();
			while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.Set((float)fixedTime, Time.fixedDeltaTime);
				Broadcast("FixedUpdate");
				Physics.Step();
				RunStarts();
			}
			Time.Set((float)time, dt);
			foreach (AudioSource a in Components<AudioSource>()) a.Advance(FrameTime);
			if (Input.MouseWentDown) Physics.MouseDown();
			Broadcast("Update");
			RunCoroutines();
			Broadcast("LateUpdate");
			foreach (Camera c in Components<Camera>()) Send(c.gameObject, "OnPreCull");
			gui.Clear();
			Broadcast("OnGUI");
			guiOwner = null;
			FlushDestroys();
			if (pendingLevel >= 0) LoadPending();
			Input.EndFrame();
			FrameCount++;
		}

		internal static IEnumerable<T> Components<T>() where T : Component
		{
			foreach (GameObject go in Objects())
				if (go.active)
					foreach (Component c in go.components.ToArray())
						if (c is T) yield return (T)c;
		}

		static IEnumerable<MonoBehaviour> Scripts(GameObject go)
		{
			return go.components.OfType<MonoBehaviour>().ToArray();
		}

		static void Broadcast(string message)
		{
			foreach (GameObject go in Objects())
				foreach (MonoBehaviour b in Scripts(go))
					if (go.active && b.enabled && b.started && !b.destroyed)
					{
						guiOwner = go;
						Invoke(b, message);
					}
		}

		/// <summary>Sends a message to every script on the object, with the argument if the method takes one.</summary>
		public static void Send(GameObject go, string message, object argument = null)
		{
			foreach (MonoBehaviour b in Scripts(go))
				if (go.active && !b.destroyed) Invoke(b, message, argument);
		}

		static void Invoke(MonoBehaviour b, string message, object argument = null)
		{
			var key = (b.GetType(), message);
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == message && x.GetParameters().Length <= 1).OrderByDescending(x => x.DeclaringType == b.GetType()).FirstOrDefault();
				messages[key] = m;
			}
			if (m == null) return;
			try
			{
				object result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { argument } : null);
				IEnumerator routine = result as IEnumerator;
				if (routine != null) StartCoroutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
		}

		static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim());
		}

		internal static void Awaken(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			if (!b.awoken)
			{
				b.awoken = true;
				Invoke(b, "Awake");
				// UnityScript's code outside any function, its Main, runs right after Awake.
				Invoke(b, "Main");
			}
			if (b.enabled && c.gameObject.active) Invoke(b, "OnEnable");
			if (!b.started && !toStart.Contains(b)) toStart.Add(b);
		}

		internal static void Activated(GameObject go)
		{
			foreach (MonoBehaviour b in Scripts(go)) if (go.active) Awaken(b);
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (MonoBehaviour b in Scripts(go)) if (b.enabled) Invoke(b, "OnDisable");
			foreach (Coroutine c in coroutines) if (c.owner.gameObject == go) c.done = true;
		}

		static void RunStarts()
		{
			while (toStart.Count > 0)
			{
				MonoBehaviour[] batch = toStart.ToArray();
				toStart.Clear();
				foreach (MonoBehaviour b in batch)
				{
					if (!b || !b.gameObject.active || b.started) continue;
					b.started = true;
					Invoke(b, "Start");
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		/// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.</summary>
		static void Step(Coroutine c)
		{
			c.steppedFrame = FrameCount;
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			// Here any yielded value other than WaitForSeconds, a nested coroutine included,
			// resumes on the next frame. Unity instead waits for a yielded coroutine to finish.
			c.resumeAt = wait != null ? time + wait.seconds : 0;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !c.owner || !c.owner.gameObject.active) { c.done = true; continue; }
				if (c.steppedFrame == FrameCount || time + 1e-6 < c.resumeAt) continue;
				Step(c);
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Destroy(Object o)
		{
			if (o != null && !toDestroy.Contains(o)) toDestroy.Add(o);
		}

		static void FlushDestroys()
		{
			foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
			toDestroy.Clear();
		}

		static void DestroyNow(Object o)
		{
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (go != null)
			{
				if (go.active) Deactivated(go);
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (c != null && c.go != null)
			{
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else if (o != null) o.destroyed = true;
		}

		internal static void LoadLevel(int level) { pendingLevel = level; }

		/// <summary>Destroys all not kept by DontDestroyOnLoad, builds the level through the host and
		/// sends OnLevelWasLoaded to every script.</summary>
		static void LoadPending()
		{
			int level = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject go in Objects()) if (!go.keep) DestroyNow(go);
			coroutines.RemoveAll(c => !c.owner);
			lines.RemoveAll(l => l.attachedTo != null && !l.attachedTo);
			Application.loadedLevel = level;
			if (LevelBuilder != null) LevelBuilder(level);
			foreach (GameObject go in Objects()) Send(go, "OnLevelWasLoaded", level);
			FlushDestroys();
		}

		/// <summary>Prints one line per active object: name, tag, position and what it shows.</summary>
		public static void Dump()
		{
			Console.WriteLine("--- frame " + FrameCount + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
			foreach (GameObject go in Objects())
			{
				if (!go.active) continue;
				Vector3 p = go.transform.position;
				StringBuilder s = new StringBuilder();
				s.AppendFormat(CultureInfo.InvariantCulture, "{0} [{1}] ({2:0.00}, {3:0.00}, {4:0.00})", go.name, go.tag, p.x, p.y, p.z);
				foreach (Component c in go.components)
				{
					TextMesh tm = c as TextMesh;
					if (tm != null) s.Append(" text \"" + (tm.text ?? "").Replace("\n", "\\n") + "\"");
					MeshFilter mf = c as MeshFilter;
					if (mf != null && mf.sharedMesh != null)
						s.Append(" mesh " + mf.sharedMesh.vertices.Length + "v/" + mf.sharedMesh.triangles.Length + "i");
					AudioSource a = c as AudioSource;
					if (a != null) s.AppendFormat(CultureInfo.InvariantCulture, " audio {0} vol {1:0.00}", a.isPlaying ? "playing" : "stopped", a.volume);
					Animation an = c as Animation;
					if (an != null && an.playing != null) s.Append(" anim " + an.playing);
					GUITexture gt = c as GUITexture;
					if (gt != null) s.Append(" inset " + gt.pixelInset);
				}
				foreach (VectorLine l in lines) if (l.attachedTo == go) s.Append(" line " + l.name + ":" + l.PointCount + Shape(l));
				List<string> shown;
				if (gui.TryGetValue(go, out shown)) foreach (string g in shown) s.Append(" " + g);
				Console.WriteLine(s);
			}
			foreach (VectorLine l in lines)
				if (l.attachedTo == null && l.draws > 0)
					Console.WriteLine("screen line " + l.name + ":" + l.PointCount + " " + l.lineType + " width " + l.lineWidth.ToString("0.00", CultureInfo.InvariantCulture) + Shape(l));
		}

		/// <summary>A line's first and last point, and its per-segment widths run-length ("2.00x9").</summary>
		static string Shape(VectorLine l)
		{
			StringBuilder s = new StringBuilder(l.PointCount > 0 ? " from " + l.Point(0) + " to " + l.Point(l.PointCount - 1) : "");
			if (l.widths == null) return s.ToString();
			s.Append(" widths");
			for (int i = 0, run; i < l.widths.Length; i += run)
			{
				run = 1;
				while (i + run < l.widths.Length && l.widths[i + run] == l.widths[i]) run++;
				s.Append(" " + l.widths[i].ToString("0.00", CultureInfo.InvariantCulture) + "x" + run);
			}
			return s.ToString();
		}
	}

	public static class Time
	{
		public static float time { get; private set; }
		/// <summary>
		/// Here this is always FrameTime (0.02 s) times timeScale, or fixedDeltaTime inside fixed
		/// steps. Unity measures each frame's real length.
		/// </summary>
		public static float deltaTime { get; private set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		internal static void Set(float t, float dt) { time = t; deltaTime = dt; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 640 × 480 in this stub, whereas Unity reports the real window size.
		/// </summary>
		public static int width = 640;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		/// <summary>
		/// Draws nothing in this stub. Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values are kept in memory only and are lost when the process ends, unlike Unity, which
		/// saves them to disk.
		/// </summary>
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
		public static void SetString(string key, string value) { strings[key] = value; }
		public static string GetString(string key) { string v; return strings.TryGetValue(key, out v) ? v : ""; }
	}

	/// <summary>Levels are built by the host; the web page calls are printed, standing in for the page
	/// and its stats service.</summary>
	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		/// <summary>
		/// Gives the Game/Data folder under the working directory, not the player's data folder
		/// that Unity reports.
		/// </summary>
		public static string dataPath { get { return Directory.GetCurrentDirectory() + "/Game/Data"; } }
		/// <summary>
		/// These calls print the script or the call instead of running it in the web page, as
		/// Unity's web player does.
		/// </summary>
		public static void ExternalEval(string script) { Console.WriteLine("ExternalEval: " + script); }
		public static void ExternalCall(string functionName, params object[] args)
		{
			Console.WriteLine("ExternalCall: " + functionName + "(" + string.Join(", ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))) + ")");
		}
	}

	/// <summary>
	/// Only seven keys plus None, where Unity's KeyCode has many more.
	/// </summary>
	public enum KeyCode { None, Space, LeftArrow, RightArrow, P, R, X, Z }

	/// <summary>Keys, mouse and tilt as the host sets them; a key or button is "down" in the frame
	/// it is pressed.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static bool mouseHeld;
		internal static bool MouseWentDown { get; private set; }
		public static Vector3 mousePosition { get; private set; }
		public static Vector3 acceleration { get; private set; }

		/// <summary>A key by its KeyCode name, in any case ("z" is Z).</summary>
		public static KeyCode ToKeyCode(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown(ToKeyCode(name)); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }

		/// <summary>"Horizontal" is the right arrow held less the left arrow held.</summary>
		public static float GetAxis(string axisName)
		{
			// Only Horizontal is read here, from the arrow keys alone, and it snaps straight to
			// -1, 0 or 1. Unity's default axis also reads A and D and eases toward its value. Any
			// other axis name gives 0.
			if (axisName != "Horizontal") return 0;
			return (GetKey(KeyCode.RightArrow) ? 1 : 0) - (GetKey(KeyCode.LeftArrow) ? 1 : 0);
		}

		/// <summary>
		/// Only button 0 is simulated. Every other button reads as not held.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }

		public static void PressKey(KeyCode key) { if (held.Add(key)) down.Add(key); }
		public static void ReleaseKey(KeyCode key) { held.Remove(key); }
		public static void MoveMouse(float x, float y) { mousePosition = new Vector3(x, y, 0); }
		public static void PressMouse() { if (!mouseHeld) MouseWentDown = true; mouseHeld = true; }
		public static void ReleaseMouse() { mouseHeld = false; }
		public static void Tilt(Vector3 tilt) { acceleration = tilt; }

		internal static void EndFrame() { down.Clear(); MouseWentDown = false; }
		internal static void Clear() { held.Clear(); EndFrame(); mouseHeld = false; mousePosition = acceleration = Vector3.zero; }
	}
}

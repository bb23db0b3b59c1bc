// The host's part of the Unity engine: builds the named scene in code, plays the input events in
// order and prints what the screen shows.
//   dotnet run --project example -- SCENE [EVENT...]
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length == 0 || !Scenes.Names.Contains(args[0]))
		{
			Console.WriteLine("usage: example SCENE [EVENT...]; scenes: " + string.Join(" ", Scenes.Names));
			Console.WriteLine("events: frames:N seconds:S key:NAME hold:NAME up:NAME mouse:X,Y click:X,Y drag:X,Y tilt:X,Y,Z set:OBJECT/COMPONENT.FIELD=VALUE send:OBJECT/MESSAGE[=TEXT]");
			return;
		}
		Scenes.Load(args[0]);
		foreach (string e in args.Skip(1)) Play(e);
		Engine.Dump();
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	/// <summary>Plays one event; keys and clicks take their frames, the others only set input.</summary>
	public static void Play(string e)
	{
		int colon = e.IndexOf(':');
		string kind = e.Substring(0, colon), value = e.Substring(colon + 1);
		float[] xyz = kind == "set" ? null : value.Split(',').Select(v => float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
		switch (kind)
		{
			case "frames": Frames((int)xyz[0]); break;
			case "seconds": Frames((int)Math.Round(xyz[0] / Engine.FrameTime)); break;
			case "key":
				Input.PressKey(Input.ToKeyCode(value));
				Engine.Frame();
				Input.ReleaseKey(Input.ToKeyCode(value));
				break;
			case "hold": Input.PressKey(Input.ToKeyCode(value)); break;
			case "up": Input.ReleaseKey(Input.ToKeyCode(value)); break;
			case "mouse": Input.MoveMouse(xyz[0], xyz[1]); break;
			case "click":
				Input.MoveMouse(xyz[0], xyz[1]);
				Input.PressMouse();
				Engine.Frame();
				Input.ReleaseMouse();
				Engine.Frame();
				break;
			case "drag":
				Input.MoveMouse(xyz[0], xyz[1]);
				Input.PressMouse();
				Engine.Frame();
				break;
			case "tilt": Input.Tilt(new Vector3(xyz[0], xyz[1], xyz[2])); break;
			case "set": Set(value); break;
			case "send": Send(value); break;
			default: throw new ArgumentException("unknown event " + e);
		}
	}

	/// <summary>The first active object of that name.</summary>
	public static GameObject Find(string name)
	{
		return ((Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform))).First(t => t.name == name).gameObject;
	}

	/// <summary>Sends a message as the web page's SendMessage does: OBJECT/MESSAGE=TEXT with the text
	/// as its argument, OBJECT/MESSAGE with none. The page can only call a player that has started, so
	/// a scene that has run no frame yet runs one first.</summary>
	public static void Send(string call)
	{
		if (Engine.FrameCount == 0) Engine.Frame();
		string[] parts = call.Split(new[] { '=' }, 2);
		int slash = parts[0].IndexOf('/');
		Engine.Send(Find(parts[0].Substring(0, slash)), parts[0].Substring(slash + 1), parts.Length > 1 ? parts[1] : null);
	}

	/// <summary>Sets an inspector value: OBJECT/COMPONENT.FIELD=VALUE, where VALUE is an int, float,
	/// bool, string or x,y,z.</summary>
	public static void Set(string assignment)
	{
		string[] parts = assignment.Split('=');
		string path = parts[0], text = parts[1];
		int slash = path.IndexOf('/'), dot = path.LastIndexOf('.');
		string objectName = path.Substring(0, slash), componentName = path.Substring(slash + 1, dot - slash - 1);
		GameObject go = Find(objectName);
		Component c = go.GetComponent(componentName);
		FieldInfo f = c.GetType().GetField(path.Substring(dot + 1));
		object v;
		if (f.FieldType == typeof(Vector3))
		{
			float[] n = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			v = new Vector3(n[0], n[1], n[2]);
		}
		else v = Convert.ChangeType(text, f.FieldType, CultureInfo.InvariantCulture);
		f.SetValue(c, v);
	}
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine and the game keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example's scenes with its events, each time from the game's first state.</summary>
static class Kit
{
	// The game's static fields as they stand before any scene ran.
	static readonly List<(FieldInfo field, object value)> statics = typeof(Persist).Assembly.GetTypes()
		.SelectMany(t => t.BaseType != null && t.BaseType.IsConstructedGenericType ? new[] { t, t.BaseType } : new[] { t })
		.Where(t => !t.IsGenericTypeDefinition).Distinct()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly)
		.Select(f => (f, f.GetValue(null))).ToList();

	public static StringWriter Log;

	/// <summary>Builds the scene as a fresh start of the program and plays the events.</summary>
	public static void Load(string scene, params string[] events)
	{
		Fresh();
		Build(scene, events);
	}

	/// <summary>The game's static fields back to their first values.</summary>
	public static void Fresh()
	{
		foreach (var (field, value) in statics) field.SetValue(null, value);
	}

	/// <summary>Builds the scene without resetting the game's static fields.</summary>
	public static void Build(string scene, params string[] events)
	{
		Log = new StringWriter();
		Console.SetOut(Log);
		Scenes.Load(scene);
		Play(events);
	}

	public static void Play(params string[] events)
	{
		foreach (string e in events) Program.Play(e);
	}

	public static GameObject Find(string name) { return Program.Find(name); }

	public static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }

	public static T[] All<T>() where T : Component { return (T[])UnityEngine.Object.FindObjectsOfType(typeof(T)); }

	/// <summary>Where the main camera shows a point, as an event's X,Y.</summary>
	public static string OnScreen(Vector3 world)
	{
		Vector3 v = Camera.main.WorldToViewportPoint(world);
		return (int)(v.x * UnityEngine.Screen.width) + "," + (int)(v.y * UnityEngine.Screen.height);
	}

	public static string Dump()
	{
		StringWriter screen = new StringWriter();
		Console.SetOut(screen);
		Engine.Dump();
		Console.SetOut(Log);
		return screen.ToString();
	}

	/// <summary>The screen's line for the named object.</summary>
	public static string Line(string name)
	{
		return Dump().Split('\n').First(l => l.StartsWith(name + " ["));
	}

	public static void Near(Vector3 expected, Vector3 actual, float tolerance = 0.01f)
	{
		Assert.True((expected - actual).magnitude < tolerance, "expected " + expected + " but was " + actual);
	}
}

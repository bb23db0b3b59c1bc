// Stand-in for the TickedPriorityQueue library and its Unity queue (UnityTickedQueue): each added
// object's callback is called every TickLength seconds.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TickedPriorityQueue
{
	public class TickedObject
	{
		internal readonly Action<object> callback;
		internal float lastTick = float.NegativeInfinity;
		public float TickLength;
		public object UserData;
		public TickedObject(Action<object> callback) { this.callback = callback; }
	}
}

/// <summary>The queue lives as a script on its own object, made on first use.</summary>
public class UnityTickedQueue : MonoBehaviour
{
	static UnityTickedQueue instance;
	readonly List<TickedPriorityQueue.TickedObject> queue = new List<TickedPriorityQueue.TickedObject>();

	public static UnityTickedQueue Instance
	{
		get
		{
			if (!instance) instance = new GameObject("UnityTickedQueue").AddComponent<UnityTickedQueue>();
			return instance;
		}
	}

	public void Add(TickedPriorityQueue.TickedObject ticked) { queue.Add(ticked); }

	void Update()
	{
		foreach (TickedPriorityQueue.TickedObject t in queue.ToArray())
			if (Time.time - t.lastTick >= t.TickLength)
			{
				t.lastTick = Time.time;
				t.callback(t.UserData);
			}
	}
}

// Stand-in for the Unity engine's sound and animation (UnityEngine): clips and sources that keep
// time but make no sound, and animation clips that record their curves. Applying a curve to a
// property is the engine's and is not done here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public readonly int samples;
		public readonly int frequency;
		public AudioClip(string name, int samples, int frequency)
		{
			this.name = name;
			this.samples = samples;
			this.frequency = frequency;
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		double position;
		bool playing;

		public bool isPlaying { get { return playing; } }
		public int timeSamples { get { return (int)position; } }

		/// <summary>Plays the clip from its first sample.</summary>
		public void Play()
		{
			position = 0;
			playing = clip != null;
		}

		/// <summary>Moves on with unscaled time while playing and stops at the clip's end.</summary>
		internal void Advance(float seconds)
		{
			if (!playing) return;
			position += seconds * clip.frequency;
			if (position >= clip.samples)
			{
				position = 0;
				playing = false;
			}
		}
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public int length { get { return keys.Length; } }
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
		}
	}

	public class AnimationClip : Object
	{
		public struct Curve
		{
			public string relativePath;
			public Type type;
			public string propertyName;
			public AnimationCurve curve;
		}

		public List<Curve> curves = new List<Curve>();

		public void ClearCurves() { curves.Clear(); }

		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			curves.Add(new Curve { relativePath = relativePath, type = type, propertyName = propertyName, curve = curve });
		}

		protected internal override Object Copy()
		{
			AnimationClip copy = (AnimationClip)base.Copy();
			copy.curves = new List<Curve>(curves);
			return copy;
		}
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		internal string playing;

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

		public AnimationClip GetClip(string name) { AnimationClip c; return clips.TryGetValue(name, out c) ? c : null; }

		/// <summary>Makes the named clip the playing one; false when there is none by that name.</summary>
		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation)) return false;
			playing = animation;
			return true;
		}
	}
}

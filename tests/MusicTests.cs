/*
 * Plays the music scene through Kit and checks the sequencer's static measure counters, the decks'
 * AudioSource positions and volumes, and the animation clips that the patterns build. Simulated
 * time moves forward through seconds events, and each step continues the same playback. The action
 * test builds its object alone, without loading any scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The sequencer in the music scene: a 16000-sample clip, one beat per 1000 samples.</summary>
public class MusicTests
{
	static AudioSource Source(string name) { return Kit.Get<AudioSource>(name); }

	[Fact]
	public void TheMetronomeCountsFourBeatsAMeasureAndTriggersTheDecks()
	{
		Kit.Load("music", "frames:2");
		// Two frames in, the counter already reads measure 4; it moves to 5 between 0.45 and 0.55
		// seconds, at which point measure4 reads 1.
		Assert.Equal(4, metronome32.measure);
		foreach (string deck in new[] { "Deck4", "Deck16ArpFilter", "Deck16Bass", "Deck16Lead" })
			Assert.True(Source(deck).isPlaying, deck);
		Kit.Play("seconds:0.45");
		Assert.Equal(4, metronome32.measure);
		Kit.Play("seconds:0.1");
		Assert.Equal(5, metronome32.measure);
		Assert.Equal(1, metronome32.measure4);
		// At 1000 samples per beat, Deck4 is in its first beat and Deck16Lead is in its fifth.
		Assert.InRange(Source("Deck4").timeSamples, 1, 1000);
		Assert.InRange(Source("Deck16Lead").timeSamples, 4000, 5000);
		Kit.Play("seconds:1.5");
		Assert.Equal(8, metronome32.measure);
		// By measure 8 the metronome and the two sixteen-step decks are back inside their first
		// 1000 samples, so they have started over from the start of the clip.
		Assert.InRange(Source("Metronome").timeSamples, 1, 1000);
		Assert.InRange(Source("Deck16Lead").timeSamples, 1, 1000);
		Assert.InRange(Source("Deck16Bass").timeSamples, 1, 1000);
	}

	[Fact]
	public void PatternsBuildAClipPerMeasureAndPlayItInTheirRange()
	{
		Kit.Load("music", "frames:2");
		Animation a = Kit.Get<Animation>("Pattern");
		// The measure 5 clip holds a single curve, on the AudioSource's m_Volume, running from 0.5
		// to 0.625; clips exist up to measure 17 but not for measure 18.
		AnimationClip.Curve[] five = a.GetClip("measure5").curves.ToArray();
		Assert.Single(five);
		Assert.Equal(typeof(AudioSource), five[0].type);
		Assert.Equal("m_Volume", five[0].propertyName);
		Assert.Equal(0.5f, five[0].curve.keys[0].value, 4);
		Assert.Equal(0.625f, five[0].curve.keys[1].value, 4);
		Assert.Equal(0.125f, a.GetClip("measure16").curves[0].curve.keys[0].value, 4);
		Assert.NotNull(a.GetClip("measure17"));
		Assert.Null(a.GetClip("measure18"));
		// The sixteen-step patterns are already playing measure 4 while Pattern has no clip yet.
		Assert.Contains("anim measure4", Kit.Line("Pattern16ArpFilter"));
		Assert.Contains("anim measure4", Kit.Line("Pattern16Bass"));
		Assert.DoesNotContain("anim", Kit.Line("Pattern"));
		Kit.Play("seconds:0.55");
		foreach (string p in new[] { "Pattern", "Pattern4a", "Pattern4BassWild" })
			Assert.Contains("anim measure5", Kit.Line(p));
		Kit.Play("seconds:2");
		Assert.Contains("anim measure9", Kit.Line("Pattern"));
		Assert.Contains("anim measure8", Kit.Line("Pattern4a"));
		// The sixteen-step patterns start with the clip, before its first beat ends measure 7.
		Assert.Contains("anim measure7", Kit.Line("Pattern16Bass"));
	}

	[Fact]
	public void AnActionClampsItsRangeAndDefaultsToTheAudioVolume()
	{
		// Empty component and property names and a zero range go in; MakeCurves raises the range
		// to measures 1 to 2, chooses the AudioSource's m_Volume, leaves curves[0] empty and ends
		// the second curve at endValue 0.
		action ramp = new action { component = "", property = "", measureStart = 0, measureEnd = 0, startValue = 1, endValue = 0 };
		ramp.MakeCurves();
		Assert.Equal(1, ramp.measureStart);
		Assert.Equal(2, ramp.measureEnd);
		Assert.Equal(typeof(AudioSource), ramp.myType);
		Assert.Equal("m_Volume", ramp.property);
		Assert.Equal(0, ramp.curves[0].length);
		Assert.Equal(0, ramp.curves[1].keys[1].value);
	}

	[Fact]
	public void TheDjCrossfadesWithZAndPunchesTheQuieterDeckWithX()
	{
		Kit.Load("music", "frames:2", "key:Z", "seconds:0.87");
		AudioSource lead = Source("Deck16Lead"), bass = Source("Deck16Bass");
		// A precision of 1 compares to one decimal place, so any bass volume that rounds to 0.7
		// passes, while the two volumes must still add up to 1.
		Assert.Equal(0.71f, bass.volume, 1);
		Assert.Equal(1, lead.volume + bass.volume, 3);
		Kit.Play("seconds:1");
		Assert.True(lead.volume < 0.02f && bass.volume > 0.98f);
		// X briefly lifts the quieter lead above 0.9, and within 0.3 seconds it drops back under
		// 0.1; a second Z then reverses the crossfade over 2 seconds.
		Kit.Play("key:X");
		Assert.True(lead.volume > 0.9f);
		Kit.Play("seconds:0.3");
		Assert.True(lead.volume < 0.1f && bass.volume > 0.9f);
		Kit.Play("key:Z", "seconds:2");
		Assert.True(lead.volume > 0.98f && bass.volume < 0.02f);
	}

	[Fact]
	public void TheInstrumentPlayerFadesAndMutesASource()
	{
		Kit.Load("music", "frames:1");
		instrumentPlayer player = Kit.Get<instrumentPlayer>("InstrumentPlayer");
		AudioSource deck = Source("Deck4");
		// Halfway through a one-second FadeIn the volume is near 0.71 rather than 0.5, so the ramp
		// is not linear; FadeOut mirrors it at 0.29, and the extra 0.6 seconds lets the fade-in
		// finish first.
		player.StartCoroutine(player.FadeIn(deck, 1));
		Kit.Play("seconds:0.5");
		Assert.Equal(0.71f, deck.volume, 1);
		Kit.Play("seconds:0.6");
		player.StartCoroutine(player.FadeOut(deck, 1));
		Kit.Play("seconds:0.5");
		Assert.Equal(0.29f, deck.volume, 1);
		player.Mute(deck);
		Assert.Equal(0, deck.volume);
		player.Unmute(deck);
		Assert.Equal(1, deck.volume);
	}
}

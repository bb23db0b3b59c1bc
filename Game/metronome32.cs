/*
 * Keeps musical time from this object's looping AudioSource and raises the static play flags the
 * deck and pattern components poll. Start derives step sizes from the clip's sample count, starts
 * the MyUpdate coroutine, sets both measure counters to 4 and fires one count and one play. The
 * measure and flag statics are the shared state other components read.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class metronome32 : MonoBehaviour
{
	public int yPos;
	public bool playFlag = true;
	public bool playTune = true;
	public bool tick;
	public int ua;
	public static int counter4;
	public static bool start;
	public bool isPlaying;
	public bool isCounting;
	public static bool startPhrase;
	public static int measure;
	public int measurePub;
	public int sixteenth;
	public int thirtySecond;
	public int sixtyFourth;
	public static int measure4;
	public bool playDeck4once = true;
	public TextMesh text;
	public int error = 220;
  public static bool playAll = true;
	public virtual void Start()
	{
		sixteenth = audio.clip.samples / 16;
		thirtySecond = sixteenth / 2;
		sixtyFourth = sixteenth / 4;
		counter4 = 0;
		TickedPriorityQueue.TickedObject ticked = new TickedPriorityQueue.TickedObject(message => MyUpdate());
		ticked.TickLength = 0;
		UnityTickedQueue.Instance.Add(ticked);
    StartCoroutine(MyUpdate());
    measure = 4;
    measure4 = 4;
    playAll = true;
    startCounter();
    play();
	}
    public virtual void OnLevelWasLoaded() {
        measure = 4;
        measure4 = 4;
        playAll = true;
        startCounter();
        play();
    }
	public virtual void play()
	{
    if(playDeck4once == true) {
		Deck4.play=true;
    playDeck4once = false;
    }
		isPlaying = true;
		audio.Play();
		Deck16ArpFilter.play=true;
		Deck16Bass.play=true;
		Deck16Lead.play=true;
    pattern16ArpFilter.play=true;
		pattern16Bass.play=true;
		playFlag=true;
	}
	public virtual IEnumerator MyUpdate()
	{
    while(playAll) {
		// With a 32000-sample clip, sixteenth is 2000 and sixtyFourth 500, so one count fires when
		// timeSamples % 2000 drops below 500; isCounting re-arms only past 500.
		ua = audio.timeSamples % sixteenth;
		if (ua < sixtyFourth && isPlaying && isCounting)
		{
			startCounter();
			isCounting = false;
		}
		if (ua > sixtyFourth)
		{
			isCounting = true;
		}
		// Near the clip's end, play restarts the audio and raises the per-loop flags again.
		if (audio.timeSamples > audio.clip.samples - error)
		{
			play();
		}
    yield return null;
  }
	}
	public virtual void startCounter()
	{
		start = true;
		start = false;
		// counter4 runs 1 to 4, then wraps; only a wrap advances measure, cycles measure4 through
		// 1 to 4 and raises the per-measure flags.
		if (counter4 == 4)
		{
			counter4 = 1;
			measure++;
			if (measure4 == 4)
			{
				measure4 = 1;
			}
			else
			{
				measure4++;
			}
			Deck4.play=true;
		  pattern.play=true;
		  pattern4a.play=true;
		  pattern4BassWild.play=true;
		}
		else
		{
			counter4++;
		}
	}
    public virtual void Main() {
    }
}

/*
 * Helpers that fade or set the volume of one audio source. FadeIn and FadeOut are coroutines that
 * move volume along a quarter sine over the given duration; neither sets a value after its loop,
 * so the last frame leaves volume just short of 1 or just above 0.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public partial class instrumentPlayer: MonoBehaviour{

	public float FadeDuration =0.444f;
	public virtual IEnumerator FadeIn( AudioSource a1 , float  duration) { //not a1 <- a2;  but a1 to be implicit.
					float startTime = Time.time;
					float endTime = startTime + duration;
                    while (Time.time < endTime) {
                        var i = (Time.time  - startTime) / duration;
                        // With a duration of 0.444 s, at 0.222 s i is 0.5, so the volume is about
                        // 0.707.
                        i = Mathf.Sin(i *Mathf.PI * 0.5f);                        
                        a1.volume =  i;
                        yield return null;
                    }
	}
	public virtual IEnumerator FadeOut( AudioSource a1, float duration) {
					float startTime = Time.time;
					float endTime = startTime + duration;
                    while (Time.time < endTime) {
                        var i = (Time.time  - startTime) / duration;
                        i = Mathf.Sin(i *Mathf.PI * 0.5f);                        
                        a1.volume =  1 - i;
                        yield return null;
                    }
	}
	public virtual void Unmute( AudioSource a1) {
		a1.audio.volume =1f;  // default
	}
	public virtual void Mute( AudioSource a1) {
		a1.audio.volume =0f;  // default
	}
}

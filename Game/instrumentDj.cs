/*
 * Crossfades between two audio sources on key presses: z swaps the audible deck with a sine-eased
 * fade, and x lifts the quieter deck to 0.95, then fades it out linearly over PunchDuration while
 * the louder deck rises from 0 to 1. Start makes deck one fully audible and deck two silent.
 * playing1 records which deck CrossfadeB fades toward next.
 */
using System;
using UnityEngine;
using System.Collections;
[Serializable]
public partial class instrumentDj: MonoBehaviour{
	public AudioSource Deck1;
	public AudioSource Deck2 ;
	public AudioSource audio1 ;
	public AudioSource audio2 ;
	public float FadeDuration =1.778f;
	public float PunchDuration =0.222f;
	public bool playing1 = false;
	public virtual void Start() {
		// Takes the AudioSource component on each deck's object; Start must run before Update's
		// keys can act.
		audio1 = Deck1.audio;
		audio2 = Deck2.audio;
		 audio1.volume = 1f;  // default
		 audio2.volume = 0f;  // default
		playing1 =true ;
	}
	public virtual IEnumerator Crossfade(  AudioSource a1 , AudioSource a2, float duration , bool slerp) {
					float startTime = Time.time;
					float endTime = startTime + duration;
                    while (Time.time < endTime) {
                        // i is the elapsed fraction of duration; with 1.778 s, at 0.889 s i is
                        // 0.5, sine easing gives about 0.707, so a1 is about 0.293 and a2 about
                        // 0.707.
                        var i = (Time.time  - startTime) / duration;
                        if ( slerp ){
                            i = Mathf.Sin(i *Mathf.PI * 0.5f);                        
						}
                        // Volumes always sum to 1 in the linear case; the loop ends before
                        // reaching exactly 1, so the end values are set after it.
                        a1.volume = 1 - i;
                        a2.volume = i;
                        yield return null;
                    }
                    a1.volume = 0;
                    a2.volume = 1;
	}
	public   void  Update()  {
		if ( Input.GetKeyDown("z")){
			CrossfadeB();
		}
		if (Input.GetKeyDown("x")){
			Punch();
		}	
	}
	public virtual void Punch() {
		// The louder deck decides direction: the quieter one jumps to 0.95 and becomes a1, so the
		// fade returns to the louder deck.
		if( audio1.volume > audio2.volume){
			audio2.volume =0.95f;
			StartCoroutine(Crossfade( audio2 , audio1 , PunchDuration , false ));
		}
		else{
			audio1.volume =0.95f;
			StartCoroutine(Crossfade( audio1 , audio2 , PunchDuration , false ));
		}		
	}
	public virtual void CrossfadeB() {
		// playing1 flips as soon as the fade starts, not when it finishes.
		if (playing1){
			StartCoroutine(Crossfade( audio1 , audio2 , FadeDuration , true )); //fade in - fade out should be separately managed.  make the life easier.
			playing1 =false ;
		}else{
			StartCoroutine(Crossfade( audio2 , audio1 , FadeDuration , true ));	
			playing1 =true ;
		}
	}
}

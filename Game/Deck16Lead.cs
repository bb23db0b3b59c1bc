/*
 * Polls the static play flag every frame; when set, plays this object's audio, marks playpub,
 * clears the flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public partial class Deck16Lead : MonoBehaviour{
	 static public bool play;
	 public bool playpub =false ;
	public IEnumerator Start(){
		while (true){
			if (play){
				playpub =true ;
				audio.Play();
				play =false ;
			}
			yield return null;
		}
	}
}

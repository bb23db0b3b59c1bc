/*
 * Declares a serializable int-float struct and an empty behaviour class.
 */
using System;
using UnityEngine;

[Serializable]
public struct SomeStruct{
	public int i;
	public float f;
	public SomeStruct( int i, float f) {
		 this.i=i;
		this.f=f;
	}
	public void PowerOfI(int a){
		// Squares i a-1 times: i=2, a=3 gives 16.
		for( int step=1; step < a ; step ++  ){
			i = i*i;
		}
	}
}
[Serializable]
public partial class structures : MonoBehaviour{
	public virtual void Main() {
	}
}

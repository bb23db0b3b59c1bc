using System;
using UnityEngine;
[Serializable]
public partial class action{
	public string component ; // "Transform" or "AudioSource";
	public string property ; // "m_Volume" or "localEulerAngle";
	public int measureStart  =0;
	public int measureEnd ; // measure count.
	public Type myType  ; // we assume  it is  UnityEngine.Component  object type;
	public float startValue  =0f;
	public float endValue  =0f;
	public AnimationCurve[] curves =null ;
	int  curveIndex   =0 ;
	int  measures =0 ;
	public virtual void MakeCurves() { //from   startvalue    to endvalue     last curve is set no matter existing curve  or not.  :-)
		// Measures count from 1 and the range needs at least one measure, so end is clamped to 2
		// or more.
		if (measureStart <1 ) measureStart =1;
		if (measureEnd <2 ) measureEnd =2;
		if (component ==string.Empty  ) component ="AudioSource";
		if (property ==string.Empty  ) property ="m_Volume";
		myType = Type.GetType ("UnityEngine." + component + ", UnityEngine, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null");
		measures = measureEnd - measureStart ;
		curves = new AnimationCurve[measureEnd];
		// Each measure gets an equal share of the change, e.g. 0 to 1 over measures 1..5 gives
		// 0.25 per measure.
		float diff =( endValue -startValue  ) /measures;
		string[] curveInfo = new string[measureEnd]; // debug
		// Measures before the start get empty curves so every slot holds a curve.
		for(int i=0 ; i < measureStart; i ++ ){
			curves[i] = new AnimationCurve();
		}
		curveIndex =0 ; //the first actual curve No.
		for(int i=0; i< measureEnd; i ++) {
			if (i >= measureStart  ){
				float v1 = startValue +  (i - measureStart) * diff;
				float v2 = v1 + diff;
				// Curve slot follows the loop index because both start at zero and rise together;
				// each curve eases from v1 to v2 between 0.01 and 1.6.
				curves[curveIndex] = AnimationCurve.EaseInOut ( 0.01f , v1 ,  1.6f , v2);
			}
			curveInfo[i] =" curveIndex: "+ curves[i].length;
			curveIndex =  curveIndex+1;
		}
	}
}

/*
 * Turns inspector actions into named per-measure animation clips, then waits on a static play flag
 * that metronome32 sets each time its audio clip starts or loops. When raised, the clip for the
 * current measure plays if that measure lies in the actions' span, and the flag drops either way.
 * The flag is static, so one set is shared by every instance.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
[RequireComponent(typeof(Animation))]
[RequireComponent(typeof(AudioSource))]
public class pattern16Bass : MonoBehaviour
{
  AnimationCurve[] curves;
  AnimationCurve curve;
  public AnimationClip animClip;
  AnimationClip[] animClips;
  float valueStep;
  int measures;
  int measureStart;
  int measureEnd;
  System.Type myType;
  public static bool play = false;
  public action myAction;
  public action[] actions;
  List<action> actionlist;
  public int i;


  public virtual IEnumerator Start() {
makeAnimPool();
while(true) {
      if(play==true) {
      // measureEnd itself is excluded, so a measure equal to it plays nothing even though clips up
      // to measureEnd are built.
      if(metronome32.measure>=measureStart&&metronome32.measure<measureEnd) animation.Play("measure"+metronome32.measure);
      play=false;
      }
      yield return null;
    }
  }

  public virtual void makeAnimPool() {
    actionlist = new List<action>();
    animClip.name = "myClip";
    foreach(action myAction in actions) {
      myAction.MakeCurves();
      actionlist.Add(myAction);
      }
    actionlist.Sort(ByMeasureEnd);
    Debug.Log("actions:"+actions.Length + " actionlist:"+actionlist.Count);
    measureEnd=actionlist[0].measureEnd;
    actionlist.Sort(ByMeasureStart);
    measureStart=actionlist[0].measureStart;
    measures=measureEnd-measureStart;
    animClips = new AnimationClip[measureEnd+1];
   for(i = 1; i<measureEnd+1; i++) {
     animClips[i]=Object.Instantiate(animClip) as AnimationClip;
     animClips[i].ClearCurves();
     animClips[i].name="measure"+i;
     makeCurves(i);
   }
  }

  public virtual void makeCurves(int currentMeasure) {
    foreach(action currentAction in actionlist) {
      myAction = currentAction;
      if(myAction.measureStart<=currentMeasure&&myAction.measureEnd>currentMeasure)
        animClips[currentMeasure].SetCurve("",myAction.myType,myAction.property,myAction.curves[currentMeasure]);
      }
      animation.AddClip(animClips[currentMeasure],animClips[currentMeasure].name);
    }
    /// <summary>
    /// Plain subtraction comparers: negative puts leftMost first, so this orders by ascending start
    /// and ByMeasureEnd by descending end.
    /// </summary>
    public virtual int ByMeasureStart(action leftMost, action rightMost){
      return leftMost.measureStart - rightMost.measureStart ;
    }
    public virtual int ByMeasureEnd(action leftMost, action rightMost){
      return rightMost.measureEnd -leftMost.measureEnd ;
    }
        public virtual void Main() {
        }
}

/*
 * Precomputes per-measure animation clips from a set of actions and plays the one matching
 * metronome32.measure. The static play flag is raised by metronome32's play, which runs at start
 * and each time its clip loops, not on every measure. makeAnimPool must finish before the polling
 * loop, since the loop plays clips by the names it registers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[System.Serializable]
[RequireComponent(typeof(Animation))]
[RequireComponent(typeof(AudioSource))]
public class pattern16ArpFilter : MonoBehaviour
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
    // With an empty actions array, actionlist[0] throws, so no clip is built and the coroutine
    // stops here.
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
      // Ranges are end-exclusive: action (2,6) feeds clips measure2 to measure5, reading its
      // curves array by measure number; the empty path binds the property on this GameObject.
      if(myAction.measureStart<=currentMeasure&&myAction.measureEnd>currentMeasure)
        animClips[currentMeasure].SetCurve("",myAction.myType,myAction.property,myAction.curves[currentMeasure]);
      }
      animation.AddClip(animClips[currentMeasure],animClips[currentMeasure].name);
    }
  public virtual int ByMeasureStart(action leftMost, action rightMost){
    return leftMost.measureStart - rightMost.measureStart ;
  }
  public virtual int ByMeasureEnd(action leftMost, action rightMost){
    return rightMost.measureEnd -leftMost.measureEnd ;
  }
    public virtual void Main() {
    }
}

/*
 * Start sets the shared Persist.soundLevel to 1, and each click on this object flips it between 1
 * and 0 and makes textSoundOnOff show the matching text.
 */
using System;
using UnityEngine;

[Serializable]
public class AudioManager : MonoBehaviour
{
    public float volume;

    public textSoundOnOff textSoundOnOff;

    public AudioManager()
    {
    }

    public virtual void Start()
    {
        Persist.soundLevel = 1f;
    }

    public virtual void OnMouseDown()
    {
        // Any level above zero counts as on, so the first click after Start turns sound off.
        if (Persist.soundLevel > 0)
        {
            Persist.soundLevel = 0;
            textSoundOnOff.DisplayOffText();
        }
        else
        {
            Persist.soundLevel = 1f;
            textSoundOnOff.DisplayOnText();
        }
    }

    public virtual void Main()
    {
    }
}

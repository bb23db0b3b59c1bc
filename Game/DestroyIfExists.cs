/*
 * Destroys its own object when a scene load repeats the previous load's level index; because
 * lastLevel starts at 0, a first load of level 0 also destroys it.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyIfExists : MonoBehaviour
{
    private int lastLevel;

    public DestroyIfExists()
    {
    }

    public virtual void OnLevelWasLoaded(int level)
    {
        if (lastLevel == level)
        {
            Destroy(gameObject);
        }

        lastLevel = level;
    }

    public virtual void Main()
    {
    }
}

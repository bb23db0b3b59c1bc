/*
 * Moves this object along the level editor's corner points in response to the horizontal axis.
 * Each frame it snaps to LevelEditor.linePoints[currentIndex]. GoLeft and GoRight change the index
 * by six, the stride of one box, and a block flag held for lag seconds keeps a held key from
 * stepping every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class player_1 : MonoBehaviour {
    public float horMovement;
    public Vector3[] posArray;
    public int currentIndex;
    public bool block;
    public float lag;
    
    void Start ()
    {
        posArray = new Vector3[16];
        posArray[0] = LevelEditor.linePoints[0];
        posArray[1] = LevelEditor.linePoints[6];
        posArray[2] = LevelEditor.linePoints[12];
        posArray[3] = LevelEditor.linePoints[18];
        posArray[4] = LevelEditor.linePoints[24];
        posArray[5] = LevelEditor.linePoints[30];
        posArray[6] = LevelEditor.linePoints[36];
        posArray[7] = LevelEditor.linePoints[42];
        posArray[8] = LevelEditor.linePoints[48];
        posArray[9] = LevelEditor.linePoints[54];
        posArray[10] = LevelEditor.linePoints[60];
        posArray[11] = LevelEditor.linePoints[66];
        posArray[12] = LevelEditor.linePoints[72];
        posArray[13] = LevelEditor.linePoints[78];
        posArray[14] = LevelEditor.linePoints[84];
        posArray[15] = LevelEditor.linePoints[85];

        currentIndex = 0;
        block = false;
    }

    void Update()
    {
        // Reads the shared array live, so moving handles in the editor moves this object too;
        // LevelEditor's Awake must already have filled the array.
        this.transform.position = LevelEditor.linePoints[currentIndex];
        horMovement = Input.GetAxis("Horizontal");
        if (horMovement < 0 && !block) StartCoroutine(GoLeft());
        if (horMovement > 0 && !block) StartCoroutine(GoRight());
    }

    public IEnumerator GoLeft()
    {
        block = true;
        // Index 86 is the far end of the strip, the last box's bottom-right, reached only from 84,
        // so stepping back returns to 84.
        if (currentIndex == 86)
        {
            currentIndex = 84;
            yield return new WaitForSeconds(lag);
            block = false;
        }
        else if (currentIndex > 5)
        {
            currentIndex = currentIndex -6;
            yield return new WaitForSeconds(lag);
            block = false;
        }
        // When no move happens, block is cleared in the same frame, so input is accepted again on
        // the next frame.
        block = false;
        yield break;
    }

    public IEnumerator GoRight()
    {
        block = true;
        if (currentIndex == 84)
        {
            currentIndex = 86;
            yield return new WaitForSeconds(lag);
            block = false;
        }
        // After the step from 84 to 86 this check fails, so one call moves only once; from 86 the
        // index stays put.
        if(currentIndex < 84)
        {
            currentIndex = currentIndex + 6;
            yield return new WaitForSeconds(lag);
            block = false;
        }
        block = false;
        yield break;
    }
}

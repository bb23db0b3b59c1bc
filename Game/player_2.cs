/*
 * Moves this object between the centers of the fifteen boxes' bottom edges, taken from
 * LevelEditor.linePoints and recomputed every frame so that level edits move it. The horizontal
 * axis steps currentIndex by one within 0 to 14, with a block flag held for lag seconds between
 * steps. It also publishes leftPos and rightPos, the current edge's two corners pulled 0.1 inward
 * along x, as statics that other objects follow.
 */
using UnityEngine;
using System.Collections;

public class player_2 : MonoBehaviour
{
    public static Vector3 rightPos;
    public static Vector3 leftPos;
    public static Vector3 vectorMe;
    public float horMovement;
    public Vector3[] posArray;
    public Vector3[] playerPos;
    public int currentIndex;
    public bool block;
    public float lag;
    public Vector3 delta;
    public Transform myTransform;

    void Start()
    {
        myTransform = transform;
        GetPositions();
        currentIndex = 0;
        block = false;
    }

    void Update()
    {
        myTransform.position = playerPos[currentIndex];
        // currentIndex + 1 is at most 15, the last entry of posArray, so both reads stay in range.
        leftPos = posArray[currentIndex] + new Vector3(0.1f, 0.0f, 0.0f);
        rightPos = posArray[currentIndex + 1] - new Vector3(0.1f, 0.0f, 0.0f);
        horMovement = Input.GetAxis("Horizontal");
        if (horMovement < 0 && !block) StartCoroutine(GoLeft());
        if (horMovement > 0 && !block) StartCoroutine(GoRight());
        // Runs after the move, so each frame's position uses the points computed on the previous
        // frame; the call in Start covers the first frame.
        GetPositions();
    }

    public IEnumerator GoLeft()
    {
        block = true;
        if (currentIndex > 0)
        {
            currentIndex = currentIndex - 1;
            yield return new WaitForSeconds(lag);
            block = false;
        }
        block = false;
        yield break;
    }

    public IEnumerator GoRight()
    {
        block = true;
        // 14 is the last of the 15 playerPos entries.
        if (currentIndex < 14)
        {
            currentIndex = currentIndex + 1;
            yield return new WaitForSeconds(lag);
            block = false;
        }
        block = false;
        yield break;
    }

    public void GetPositions() 
    {
        // Indices 0, 6, ..., 84 are the bottom-left corners of boxes 0 to 14, and 85 is the last
        // box's bottom-right.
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

        playerPos = new Vector3[15];
        for (var a = 0; a < 15; a++) {
            delta = posArray[a+1] - posArray[a];
            // Halving the difference gives the midpoint; for example, corners at x 0 and 1 give
            // 0.5.
            delta = new Vector3(delta.x*0.5f, delta.y*0.5f, delta.z*0.5f);
            playerPos[a] = posArray[a] + delta;
        }
    }
}

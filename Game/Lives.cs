using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class Lives : MonoBehaviour
{
    /// <summary>
    /// Mirrors Persist.lives; Start and every LateUpdate overwrite it, so values set in the
    /// inspector do not last.
    /// </summary>
    public int lives = 3;
    public GUITexture life1;
    public GUITexture life2;
    public GUITexture life3;
    /// <summary>
    /// When true, the next LateUpdate calls MinusOne once and then clears the flag.
    /// </summary>
    public bool minusOne = false;
    public text text = null;
    public puppateer puppateer = null;
    public string myText;
    public int waitTime = 3;
    public MyUnityObject MyUnityObject = null;
    public virtual void Start()
    {
        lives = Persist.lives;
    }
    public virtual void LateUpdate()
    {
        // Re-read first so the icon checks below follow the shared count, not a stale local one.
        lives = Persist.lives;
        if (minusOne)
        {
            MinusOne();
            minusOne = false;
        }
        // Icons are hidden by zeroing pixelInset; exact-match checks mean a count above 3 or below
        // 0 hides nothing.
        if (lives == 2)
            life3.pixelInset = new Rect(0, 0, 0, 0);
        if (lives == 1)
        {
            life2.pixelInset = new Rect(0, 0, 0, 0);
            life3.pixelInset = new Rect(0, 0, 0, 0);
        }
        if (lives == 0)
        {
            life1.pixelInset = new Rect(0, 0, 0, 0);
            life2.pixelInset = new Rect(0, 0, 0, 0);
            life3.pixelInset = new Rect(0, 0, 0, 0);
        }
    }
    public virtual void MinusOne()
    {
        --lives;
        // Both counters drop together; lowering only the local one would be undone by the next
        // LateUpdate.
        --Persist.lives;
        // For example, going from 3 to 2 hides life3 and shows myText; a message starts only on 2,
        // 1 or 0.
        if (lives == 2)
        {
            life3.pixelInset = new Rect(0, 0, 0, 0);
            StartCoroutine(Message(myText));
        }
        if (lives == 1)
        {
            life2.pixelInset = new Rect(0, 0, 0, 0);
            StartCoroutine(Message(myText));
        }
        if (lives == 0)
        {
            life1.pixelInset = new Rect(0, 0, 0, 0);
            StartCoroutine(Message("Game Over"));
        }
    }
    public virtual System.Collections.IEnumerator Message(string newText)
    {
        this.puppateer.Pause();
        FXplayerExplosion.play = true;
        metronome32.playAll = false;
        metronome32.measure = 1;
        yield return new WaitForSeconds(1.5f);
        this.text.dx = newText;
        this.text.play = true;
        // Only the exact text "Game Over" resets the run; any text other than "Player killed"
        // skips the unpause and reloads right after 1.5 seconds.
        if (newText == "Game Over")
        {
            FXgameOver.play = true;
            yield return new WaitForSeconds(waitTime);
            Persist.lives = 3;
            Persist.enemiesKilled = 0;
            // Score values are copied into the stats object before score.du is zeroed below.
            this.MyUnityObject.score = score.du;
            this.MyUnityObject.enemiesKilled = score.enemiesKilled;
            this.MyUnityObject.AddStats();
            score.du = 0;
            Persist.skipTutorial = true;
            this.puppateer.Unpause();
            Application.LoadLevel(Application.loadedLevel);
            yield break;
        }
        if (newText == "Player killed")
        {
            FXplayerKilled.play = true;
            yield return new WaitForSeconds(waitTime);
            this.puppateer.Unpause();
        }
        Application.LoadLevel(Application.loadedLevel);
        yield break;
    }
    public virtual void Main()
    {
    }
}

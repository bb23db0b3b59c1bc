using UnityEngine;

/// <summary>
/// Tells in its TextMesh whether sound is on, as AudioManager asks.
/// </summary>
[System.Serializable]
public class textSoundOnOff : MonoBehaviour
{
	public virtual void DisplayOnText()
	{
		GetComponent<TextMesh>().text = "Sound on";
	}

	public virtual void DisplayOffText()
	{
		GetComponent<TextMesh>().text = "Sound off";
	}
}

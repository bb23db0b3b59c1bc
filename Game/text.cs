using UnityEngine;

/// <summary>
/// The message board: when play is raised it shows dx in its TextMesh and lowers play.
/// </summary>
[System.Serializable]
public class text : MonoBehaviour
{
	public string dx;
	public bool play;

	public virtual void Update()
	{
		if (play)
		{
			GetComponent<TextMesh>().text = dx;
			play = false;
		}
	}
}

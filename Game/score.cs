using UnityEngine;

/// <summary>
/// Shows the score du in its TextMesh; du and enemiesKilled are static so the bullets can add to
/// them.
/// </summary>
[System.Serializable]
public class score : MonoBehaviour
{
	public static int du;
	public static int enemiesKilled;

	public virtual void Update()
	{
		GetComponent<TextMesh>().text = du.ToString();
	}
}

using UnityEngine;

/// <summary>
/// Holds the layer of the effects that rotate puts its object on: the first user layer.
/// </summary>
[System.Serializable]
public class gradient : MonoBehaviour
{
	public static int fxLayer = 8;
}

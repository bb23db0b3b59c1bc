/*
 * Holds a public TextMesh prefab reference and has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class Message : MonoBehaviour
{
	public TextMesh messagePrefab;
}

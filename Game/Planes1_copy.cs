/*
 * Empty component with no fields or behaviour.
 */
using UnityEngine;

[System.Serializable]
public class Planes1_copy : MonoBehaviour
{
}

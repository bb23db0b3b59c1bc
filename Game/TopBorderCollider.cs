/*
 * Holds an enemy position, a rotation and a Transform; its trigger handler does nothing.
 */
using UnityEngine;

[System.Serializable]
public class TopBorderCollider: MonoBehaviour
{
	public Vector3 enemyRot;
	public Vector3 enemyPos;
	public Transform colliderSent;

	public void OnTriggerEnter(Collider collider )
	{
	}
}

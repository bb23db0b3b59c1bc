/*
 * Builds the level's trigger volumes at startup from the position and rotation arrays that Planes1
 * holds statically. It spawns a small bottom collider for each player position and a top collider
 * for each enemy position. It then adds four large tagged borders that Bullet1 and BulletEnemy
 * react to. Every object comes from the one prefab, which therefore needs both
 * BottomBorderCollider and TopBorderCollider components.
 */
using System;
using UnityEngine;

[Serializable]
public class Colliders : MonoBehaviour
{
    public GameObject prefab;
    public Vector3[] playerPos;
    public Vector3[] enemyPos;
    public Vector3[] playerRot;
    public Vector3[] enemyRot;

    public Colliders()
    {
    }

    public virtual void Start()
    {
        // Spawning box colliders
        playerPos = Planes1.playerPos;
        playerRot = Planes1.playerRot;
        enemyPos = Planes1.enemyPos;
        enemyRot = Planes1.enemyRot;
        // The arrays are read once here, so Planes1 must have filled them before this Start runs.
        GameObject[] bottomColliders = new GameObject[playerPos.Length];

        // Instantiating bottom border colliders

        for (int i = 0; i < playerPos.Length; i++)
        {
            // Subtracting (-0.05, 0, 0.05) shifts the spawn point 0.05 toward +x and 0.05 toward
            // -z; for example, player position (1, 0, 2) gives (1.05, 0, 1.95).
            bottomColliders[i] = Instantiate(prefab, playerPos[i] - 
                new Vector3(-0.05f, 0, 0.05f), Quaternion.identity) as GameObject;
            bottomColliders[i].GetComponent<BottomBorderCollider>().playerRot = playerRot[i];
            bottomColliders[i].GetComponent<BottomBorderCollider>().playerPos = playerPos[i];
            bottomColliders[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            // LookAt treats playerRot[i] as a world point to face, not as Euler angles.
            bottomColliders[i].transform.LookAt(playerRot[i]);
            bottomColliders[i].name = "BottomCollider[" + i + "]";
        }

        GameObject[] topColliders = new GameObject[enemyPos.Length];
        // Instantiating TOP border colliders
        for (int i = 0; i < playerPos.Length; i++)
        {
            // Top colliders keep the prefab's scale and identity rotation, and only the enemy data
            // is stored on them.
            topColliders[i] = Instantiate(prefab, enemyPos[i], Quaternion.identity) as GameObject;
            topColliders[i].GetComponent<TopBorderCollider>().enemyRot = enemyRot[i];
            topColliders[i].GetComponent<TopBorderCollider>().enemyPos = enemyPos[i];
            topColliders[i].name = "TopCollider[" + i + "]";
        }

        // Instantiating Border "Near"
        GameObject borderNear = Instantiate(prefab, playerPos[0] - new Vector3(-0.05f, 0, 0.05f), Quaternion.identity) as GameObject;
        borderNear.name = "BorderNear";
        borderNear.tag = "BorderNear";
        borderNear.transform.localScale = new Vector3(25, 10, 10);
        // Instantiating Border "Far" 
        // Sits 0.3 toward negative z from the first enemy position.
        GameObject borderFar = Instantiate(prefab, enemyPos[0] + new Vector3(0, 0, -0.3f), Quaternion.identity) as GameObject;
        // Player bullets that enter this border are parked by Bullet1.Rest.
        borderFar.name = "BorderFar";
        borderFar.transform.localScale = new Vector3(25, 10, 0.5f);
        borderFar.tag = "BorderFar";
        // Instantiating Border "Far ENEMY" 
        // One unit behind the first player position on z.
        GameObject borderFarEnemy = Instantiate(prefab, playerPos[0] - new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        // Enemy bullets that pass the player line and reach this border are parked.
        borderFarEnemy.name = "BorderFarEnemy";
        borderFarEnemy.transform.localScale = new Vector3(25, 10, 0.5f);
        borderFarEnemy.tag = "BorderFarEnemy";
        // Instantiating Border "For killing enemy bullet PLEGMA"
        // Placed 10 units ahead on z.
        GameObject borderPlegmaEnemy = Instantiate(prefab, playerPos[0] + new Vector3(0, 0, 10), Quaternion.identity) as GameObject;
        // Its depth of 20 makes a long box.
        borderPlegmaEnemy.name = "BorderPlegmaEnemy";
        borderPlegmaEnemy.transform.localScale = new Vector3(25, 10, 20);
        borderPlegmaEnemy.tag = "BorderPlegmaEnemy";
    }

    public virtual void Main()
    {
    }
}

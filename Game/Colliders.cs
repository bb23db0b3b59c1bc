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

    /// <summary>
    /// Spawn data comes from the static Planes1 arrays. playerPos needs at least one entry, since
    /// index 0 places the borders.
    /// </summary>
    public virtual void Start()
    {
        // Spawning box colliders
        playerPos = Planes1.playerPos;
        playerRot = Planes1.playerRot;
        enemyPos = Planes1.enemyPos;
        enemyRot = Planes1.enemyRot;
        GameObject[] localGOarray = new GameObject[playerPos.Length];

        // Instantiating bottom border colliders

        for (int indexi = 0; indexi < playerPos.Length; indexi++)
        {
            // Subtracting (-0.05, 0, 0.05) moves +0.05 on x and -0.05 on z. Example: (1, 0, 2)
            // becomes (1.05, 0, 1.95).
            localGOarray[indexi] = Instantiate(prefab, playerPos[indexi] - 
                new Vector3(-0.05f, 0, 0.05f), Quaternion.identity) as GameObject;
            localGOarray[indexi].GetComponent<BottomBorderCollider>().playerRot = playerRot[indexi];
            localGOarray[indexi].GetComponent<BottomBorderCollider>().playerPos = playerPos[indexi];
            localGOarray[indexi].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            // LookAt treats playerRot as a world point to face.
            localGOarray[indexi].transform.LookAt(playerRot[indexi]);
            localGOarray[indexi].name = "BottomCollider[" + indexi + "]";
        }

        GameObject[] goO = new GameObject[enemyPos.Length];
        // Instantiating TOP border colliders
        for (int indexi2 = 0; indexi2 < playerPos.Length; indexi2++)
        {
            // The same prefab serves both rows, so it must carry both BottomBorderCollider and
            // TopBorderCollider.
            goO[indexi2] = Instantiate(prefab, enemyPos[indexi2], Quaternion.identity) as GameObject;
            goO[indexi2].GetComponent<TopBorderCollider>().enemyRot = enemyRot[indexi2];
            goO[indexi2].GetComponent<TopBorderCollider>().enemyPos = enemyPos[indexi2];
            goO[indexi2].name = "TopCollider[" + indexi2 + "]";
        }

        // Instantiating Border "Near"
        GameObject border = new GameObject();
        border = Instantiate(prefab, playerPos[0] - new Vector3(-0.05f, 0, 0.05f), Quaternion.identity) as GameObject;
        border.name = "BorderNear";
        border.tag = "BorderNear";
        border.transform.localScale = new Vector3(25, 10, 10);
        // Instantiating Border "Far" 
        GameObject border2 = new GameObject();
        // Sits 0.3 toward negative z from the first enemy position.
        border2 = Instantiate(prefab, enemyPos[0] + new Vector3(0, 0, -0.3f), Quaternion.identity) as GameObject;
        border2.name = "BorderFar";
        border2.transform.localScale = new Vector3(25, 10, 0.5f);
        border2.tag = "BorderFar";
        // Instantiating Border "Far ENEMY" 
        GameObject border3 = new GameObject();
        // One unit behind the first player position on z.
        border3 = Instantiate(prefab, playerPos[0] - new Vector3(0, 0, 1), Quaternion.identity) as GameObject;
        border3.name = "BorderFarEnemy";
        border3.transform.localScale = new Vector3(25, 10, 0.5f);
        border3.tag = "BorderFarEnemy";
        // Instantiating Border "For killing enemy bullet PLEGMA"
        GameObject border4 = new GameObject();
        // Placed 10 units ahead on z.
        border4 = Instantiate(prefab, playerPos[0] + new Vector3(0, 0, 10), Quaternion.identity) as GameObject;
        border4.name = "BorderPlegmaEnemy";
        border4.transform.localScale = new Vector3(25, 10, 20);
        border4.tag = "BorderPlegmaEnemy";
    }

    public virtual void Main()
    {
    }
}

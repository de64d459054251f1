/*
 * Spawns the next ground piece whenever the player enters this trigger. A random roll picks a jump
 * gap, a bridge or plain ground, and each piece is placed 25 units below the spawner and some
 * distance along this object's forward axis.
 */
using System;
using UnityEngine;

public class GroundSpawner : MonoBehaviour
{

    public Transform spawner;

    [Header("Ground")]
    public GameObject ground;
    public float groundWeight;
    [Space(2)]

    [Header("Bridge")]
    public GameObject bridge;
    public float bridgeWeight;
    [Space(2)]

    [Header("Jump")]
    public float jumpWeight;

    private float groundToUse;


    public void ChooseSpawn()
    {
        // The weights are cumulative cutoffs checked in order, not shares: with jump 0.2, bridge
        // 0.5 and ground 1, a roll of 0.35 gives a bridge, so the odds are 20%, 30% and 50%. A
        // roll above groundWeight spawns nothing.
        groundToUse = UnityEngine.Random.Range(0, 1f);
        if(groundToUse <= jumpWeight)
        {
            SpawnJump();
        }
        else if(groundToUse <= bridgeWeight)
        {
            SpawnBridge();
        }
        else if(groundToUse <= groundWeight)
        {
            SpawnGround();
        }
        else
        {
            Debug.LogError("No ground spawned!");
        }
    }

    public void SpawnGround()
    {
        Instantiate(ground, spawner.position + transform.forward* 220 + transform.up* -25, spawner.rotation);
    }

    public void SpawnBridge()
    {
        Instantiate(bridge, spawner.position + transform.forward * 220 + transform.up * -25, spawner.rotation);
    }

    public void SpawnJump()
    {
        // Uses the ground prefab, but 300 units forward instead of 220, leaving an 80-unit gap to
        // jump.
        Instantiate(ground, spawner.position + transform.forward * 300 + transform.up * -25, spawner.rotation);
    }

    public void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            ChooseSpawn();
        }
    }

}

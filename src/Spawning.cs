/*
 * Spawns obstacles and power-ups at the spawner after random delays. A coroutine waits between
 * spawnTimeMin and spawnTimeMax seconds, then rolls for which object to create. Every outcome,
 * including no spawn at all, starts the next wait, so a single timer chain keeps running.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spawning : MonoBehaviour
{

    public Transform spawner;

    [Space(2)]
    [Header("Obstacle")]
    public GameObject obstacle;
    public float obstacleWeight;
    [Space(2)]

    [Header("Phase")]
    public GameObject phasePowerUp;
    public float phasePowerUpWeight;
    [Space(2)]

    [Header("Laser")]
    public GameObject laserPowerUp;
    public float laserPowerUpWeight;


    private float objectToUse;

    [Header("Timing")]
    public float spawnTimeMin = 3f;

    public float spawnTimeMax = 10f;

    IEnumerator SpawnTimer()
    {
        // The float version of Range can return either bound, so with the defaults the delay lies
        // from 3 to 10 seconds.
        float spawnTime = UnityEngine.Random.Range(spawnTimeMin, spawnTimeMax);
        yield return new WaitForSeconds(spawnTime);
        ChooseObject();
    }

    public void Start()
    {
        StartCoroutine(SpawnTimer());
    }

    public void ChooseObject()
    {
        // The weights are cumulative cutoffs checked in order. With phase 0.1, laser 0.25 and
        // obstacle 0.9, a roll of 0.2 spawns a laser, giving 10% phase, 15% laser, 65% obstacle
        // and 10% nothing.
        objectToUse = UnityEngine.Random.Range(0, 1f);
        if(objectToUse <= phasePowerUpWeight)
        {
            SpawnPhasePowerUp();
        }
        else if(objectToUse <= laserPowerUpWeight)
        {
            SpawnLaserPowerUp();
        }
        else if(objectToUse <= obstacleWeight)
        {
            SpawnObstacle();
        }
        else
        {
            // No object is spawned this round, but the timer restarts so spawning continues.
            StartCoroutine(SpawnTimer());
        }
    }

    public void SpawnObstacle()
    {
        Instantiate(obstacle, spawner.position, spawner.rotation);
        StartCoroutine(SpawnTimer());
    }

    public void SpawnPhasePowerUp()
    {
        Instantiate(phasePowerUp, spawner.position, spawner.rotation);
        StartCoroutine(SpawnTimer());
    }

    public void SpawnLaserPowerUp()
    {
        Instantiate(laserPowerUp, spawner.position, spawner.rotation);
        StartCoroutine(SpawnTimer());
    }


}

/*
 * Shows the laser and enables its collider for laserTime seconds, destroying any obstacle it
 * touches while active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserPowerUp : MonoBehaviour
{
    public float laserTime;

    public bool lasing;

    public GameObject obstacle;

    IEnumerator WaitForTime()
    {
        yield return new WaitForSeconds(laserTime);
        DeactivateLaser();
    }

    public void ActivateLaser()
    {
        lasing = true;
        GetComponent<MeshRenderer>().enabled = true;
        GetComponent<Collider>().enabled = true;
        // Cancels any pending timer, so a second pickup restarts the full duration instead of
        // ending at the first one's time.
        StopAllCoroutines();
        StartCoroutine(WaitForTime());
    }

    void DeactivateLaser()
    {
        lasing = false;
        GetComponent<MeshRenderer>().enabled = false;
        GetComponent<Collider>().enabled = false;
    }

    void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Obstacle")
        {
            // Obstacles are destroyed only while lasing is true.
            if(lasing == true)
            {
                Destroy(col.gameObject);
            }
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the laser at the player's position, shifted only along z.
/// </summary>
public class LaserFollow : MonoBehaviour
{

    public Transform Player;

    public float zOffSet;
    public float yOffset;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        gameObject.transform.position = new Vector3(Player.position.x, Player.position.y, Player.position.z + zOffSet);
    }
}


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
            if(lasing == true)
            {
                Destroy(col.gameObject);
            }
        }
    }
}

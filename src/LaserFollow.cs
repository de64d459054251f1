/*
 * Each frame puts this object at the player's position, shifted zOffSet along z.
 */
using UnityEngine;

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

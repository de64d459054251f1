/*
 * Destroys this obstacle once it falls to a height of -3 or below.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour
{

    private void FixedUpdate()
    {
        if(transform.position.y <= -3)
        {
            Destroy(gameObject);
        }
    }
}

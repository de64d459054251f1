/*
 * Removes any object tagged Obstacle that enters this object's trigger collider.
 */
using UnityEngine;

public class Cleaner : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Obstacle")
        {
            Destroy(col.gameObject);
        }
    }
}

/*
 * Spins the referenced coin around the world Y axis, choosing a new random speed between 20 and 50
 * degrees per second on each physics step.
 */
using UnityEngine;

public class CoinRotate : MonoBehaviour
{
    public GameObject coin;

    private void FixedUpdate()
    {
        coin.transform.Rotate(0f, UnityEngine.Random.Range(20f, 50f) * Time.deltaTime, 0f, Space.World);
    }
}

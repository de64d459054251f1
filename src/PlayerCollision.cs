/*
 * Reacts to the player's contacts. Hitting an obstacle stops movement and ends the game, touching
 * the environment re-enables jumping, and coin and laser pickups are consumed.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour
{
    public PlayerMovement movement;

    public LaserPowerUp laser;

    private void OnCollisionEnter(Collision col)
    {

        if(col.collider.tag == "Obstacle")
        {
            // Turning off the movement script and gravity stops input forces and further falling
            // while the restart delay runs.
            movement.enabled = false;

            movement.rigidBody.useGravity = false;

            FindObjectOfType<GameManager>().EndGame();
        }

        if(col.collider.tag == "Environment")
        {
            if(movement.canJump == false)
            {
                movement.canJump = true;
            }
        }
    }

    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Coin")
        {
            // The coin total is saved at once, so it survives scene reloads and is shown by the
            // shop counters.
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 1);
            Destroy(col.gameObject);
            Debug.Log(PlayerPrefs.GetInt("Coins"));

        }
        if (col.tag == "LaserPowerUp")
        {
            laser.ActivateLaser();
            Destroy(col.gameObject);
        }
    }
}

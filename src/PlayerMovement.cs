/*
 * Drives the player's rigidbody on each physics step. It applies a forward push that ramps up to a
 * cap, steers sideways on A and D, allows one jump per ground contact, and ends the game when the
 * player falls below a height of -1.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    public Rigidbody rigidBody;

    public float forwardSpeed;
    public float maxSpeed;
    public float sideSpeed;
    public float jumpPower;
    public bool canJump = true;

    void Start()
    {
        
    }

    void FixedUpdate()
    {
        CheckSpeed();

        // Inside FixedUpdate, Time.deltaTime equals the fixed timestep, so this force is the same
        // on every step.
        rigidBody.AddForce(0, 0, forwardSpeed * Time.deltaTime);

        if(Input.GetKey("d"))
        {
            rigidBody.AddForce(sideSpeed * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }

        if (Input.GetKey("a"))
        {
            rigidBody.AddForce(-sideSpeed * Time.deltaTime, 0, 0, ForceMode.VelocityChange);
        }

        if(rigidBody.position.y < -1f)
        {
            // This runs on every step while the player is below -1, but GameManager ignores every
            // call after the first.
            FindObjectOfType<GameManager>().EndGame();
        }

        if(Input.GetKey("space") && canJump == true)
        {
            rigidBody.AddForce(0, jumpPower * Time.deltaTime, 0, ForceMode.VelocityChange);
            // Stays false until PlayerCollision sees contact with an Environment object.
            canJump = false;
        }
    }

    void CheckSpeed()
    {
        // Speed grows by 1 per physics step. Starting at 100 with a cap of 150, it reaches the cap
        // after 50 steps, which is about one second at the default 0.02 s step.
        if(forwardSpeed >= maxSpeed)
        {
            forwardSpeed = maxSpeed;
        }
        else
        {
            forwardSpeed += 1;
        }
    }
}

using UnityEngine;

/// <summary>
/// Keeps the ground strip under the player; only z follows, x and y stay at zero.
/// </summary>
public class GroundFollowPlayer : MonoBehaviour
{
    public Transform Player;

    public float zOffSet;


    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(0, 0, Player.position.z + zOffSet);
    }
}

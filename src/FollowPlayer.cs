using UnityEngine;

public class FollowPlayer : MonoBehaviour
{
    public Transform Player;

    public Vector3 offset;


    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.position = Player.position + offset;
    }
}

/*
 * Shows the player's distance along z, rounded to a whole number, every frame until the player
 * object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Transform player;

    public Text scoreText;

    void Update()
    {
        if (player != null)
        {
            scoreText.text = player.position.z.ToString("0");
        }
    }
}

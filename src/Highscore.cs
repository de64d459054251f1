/*
 * Keeps a saved best distance, measured as the player's furthest z position, and shows it rounded
 * to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Highscore : MonoBehaviour
{
    public Transform player;

    public Text highscoreText;

    void Start()
    {

        highscoreText.text = PlayerPrefs.GetFloat("Highscore", 0).ToString("0");
    }

    void Update()
    {
        if (player != null)
        {
            // An equal value also rewrites the record; once the player object is destroyed, the
            // check is skipped.
            if (player.position.z >= PlayerPrefs.GetFloat("Highscore", 0))
            {
                PlayerPrefs.SetFloat("Highscore", player.position.z);
                highscoreText.text = PlayerPrefs.GetFloat("Highscore", 0).ToString("0");
            }
        }

    }

}

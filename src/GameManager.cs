/*
 * Shows the completion screen on request, and on game over reloads the active scene after a delay,
 * ignoring repeated game-over calls.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public bool gameEnded = false;

    public GameObject completeLevelUI;

    public float restartDelay = 3f;

    public void CompleteLevel()
    {
        completeLevelUI.SetActive(true);
    }

    public void EndGame()
    {
        if (gameEnded == false)
        {
            gameEnded = true;

            // Invoke finds RestartGame by its name string, so renaming that method stops the
            // restart without a compile error.
            Invoke("RestartGame", restartDelay);
        }
    }

    void RestartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    
}

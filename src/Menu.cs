/*
 * Button handlers that switch scenes, quit, and spend ten saved coins on a crate; Update also
 * returns to scene 0 when Escape is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{
    public void StartGame()
    {
        // Loads the scene after this one in build order.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void InfiniteMode()
    {
        SceneManager.LoadScene("LevelInfinite");
    }

    public void GoToMenu()
    {
        // Build index 0 is the menu target, and the same index is excluded by the Escape check in
        // Update.
        SceneManager.LoadScene(0);
    }

    public void GoToShop()
    {
        SceneManager.LoadScene("Shop");
    }

    public void GoToLootCrates()
    {
        SceneManager.LoadScene("LootCrates");
    }
    public void GoToInventory()
    {
        SceneManager.LoadScene("Inventory");
    }

    public void Quit()
    {
        // Application.Quit has no effect inside the editor.
        Application.Quit();
    }

    public void BuyCrate()
    {
        // More than 9 means at least the 10 coins a crate costs, so this purchase never makes the
        // coin count negative.
        if(PlayerPrefs.GetInt("Coins") > 9)
        {
            PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") - 10);
            PlayerPrefs.SetInt("Crates", PlayerPrefs.GetInt("Crates", 0) + 1); //Can buy as many as you need
        }
    }
    private void Update()
    {
        if (Input.GetKeyDown("escape"))
        {
            if(SceneManager.GetActiveScene().buildIndex != 0)
            {
                GoToMenu();
            }
        }
    }
}

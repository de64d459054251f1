/*
 * Greys out the crate purchase button once saved coins drop below the ten a crate costs; nothing
 * here turns it back on.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableCrates : MonoBehaviour
{
    public Button buyLootCrate;

    void Update()
    {
        if(PlayerPrefs.GetInt("Coins") < 10)
        {
            buyLootCrate.interactable = false;
        }
    }
}

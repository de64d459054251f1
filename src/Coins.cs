/*
 * Every frame shows the saved coin count, reading zero when none is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour
{
    public Text coinsText;

    void Update()
    {
        coinsText.text = PlayerPrefs.GetInt("Coins", 0).ToString();
    }
}

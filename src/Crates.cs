/*
 * Every frame shows the saved crate count, reading zero when none is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class Crates : MonoBehaviour
{
    public Text cratesText;

    void Update()
    {
        cratesText.text = PlayerPrefs.GetInt("Crates", 0).ToString();
    }
}

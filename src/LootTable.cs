/*
 * Opens one crate by picking an item from the table at random, weighted by each item's rarity, and
 * adding it to the inventory.
 */
using System.Collections.Generic;
using UnityEngine;

public class LootTable : MonoBehaviour
{
    
    public List<Item> lootTable = new List<Item>();

    public void CalculateLoot()
    {
        if (PlayerPrefs.GetInt("Crates") >= 1)
        {
            Debug.Log("Player has crates");
            int weight = 0;

            for (int i = 0; i < lootTable.Count; i++)
            {
                weight += lootTable[i].rarity;
            }
            Debug.Log("Item  Weight =" + weight);

            // Draw a number below the total and walk the list, subtracting each rarity. With
            // rarities 5, 3 and 2 and a roll of 7: 7 is not below 5, leaving 2, which is below 3,
            // so the second item wins. Items with rarity 0 are never picked.
            int randomRarity = Random.Range(0, weight);

            for (int i = 0; i < lootTable.Count; i++)
            {
                if (randomRarity < lootTable[i].rarity)
                {
                    Inventory.instance.Add(lootTable[i]);
                    Debug.Log(lootTable[i].name);
                    // A crate is used up only when an item is actually added.
                    PlayerPrefs.SetInt("Crates", PlayerPrefs.GetInt("Crates") - 1);
                    return;
                }
                else
                {
                    randomRarity -= lootTable[i].rarity;
                }
            }
        }
    }
}

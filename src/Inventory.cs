/*
 * Holds the list of owned items, reached through the static Inventory.instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class Inventory : MonoBehaviour
{
    public static Inventory instance;

    private void Awake()
    {
        // A second copy logs a warning and leaves the first copy as the instance.
        if(instance != null)
        {
            Debug.LogWarning("More than one instance of inventory found");
            return;
        }

        instance = this;
    }

    public List<Item> inventory = new List<Item>();

    public void Add(Item item)
    {
        inventory.Add(item);
    }
    public void Remove(Item item)
    {
        // Removes only the first matching entry, since Add allows duplicates.
        inventory.Remove(item);
    }
}

/*
 * Asset type describing an item, with its prefab, its icon and a rarity that serves as its loot
 * weight.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Item", menuName = "Item")]
public class Item : ScriptableObject
{
    public new string name = "New Item";
    public GameObject item;
    public Sprite icon;
    public int rarity;
}

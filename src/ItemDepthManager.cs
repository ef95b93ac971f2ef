/*
 * Keeps one list of items whose index is the sorting order of both sprites of each item.
 * BringItemToFront moves an item to the end and renumbers the whole list, while adding or removing
 * an item leaves the orders as they are.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the items in drawing order: the last one grabbed or spawned is drawn on top.
/// </summary>
public class ItemDepthManager : MonoBehaviour
{
    private static ItemDepthManager _Instance;
    public static ItemDepthManager Instance { get => _Instance; private set => _Instance = value; }

    private List<Item> items = new List<Item>();

    private void Awake()
    {
        if (Instance != null)
        {
            // A second copy destroys its own object and leaves the first as Instance.
            Debug.LogError("Multpiple ItemDepthManagers in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    public void AddItemToList(Item item)
    {
        if (!items.Contains(item))
        {
            items.Add(item);
        }
    }

    public void RemoveItemFromList(Item item)
    {
        items.Remove(item);
    }

    public void BringItemToFront(Item item)
    {
        // With [A, B, C], bringing A gives [B, C, A] with orders 0, 1, 2; an item not yet listed
        // is simply appended.
        items.Remove(item);
        items.Add(item);

        for (int i = 0; i < items.Count; i++)
        {
            items[i].largeSprite.sortingOrder = i;
            items[i].smallSprite.sortingOrder = i;
        }
    }
}

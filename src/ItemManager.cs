/*
 * Hands out items to the player by ItemID. GiveItem instantiates the matching prefab from items at
 * (4.75, 15), queues its drop sound, records the id so it is never given twice, and makes the item
 * non-interactable. Update then eases each new item toward (4.75, 0) and makes it interactable
 * again on arrival. GiveItemAfter does the same after a delay in scaled seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
    private static ItemManager _Instance;
    public static ItemManager Instance { get => _Instance; private set => _Instance = value; }

    public List<Item> items = new List<Item>();
    List<Item> newItems = new List<Item>();
    /// <summary>
    /// Ids already handed out. They are checked before each spawn, so repeat calls for the same id
    /// do nothing.
    /// </summary>
    private List<ItemID> aquiredItems = new List<ItemID>();

    private void Awake()
    {
        if (Instance != null)
        {
            Debug.LogError("Multpiple ItemManagers in the scene! Destroying " + name + "!");
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    private void Update()
    {
        if (newItems.Count > 0)
        {
            LerpNewItems();
        }
    }

    public void GiveItem(ItemID itemID)
    {
        foreach (Item itemPrefab in items)
        {
            if (itemPrefab.itemID == itemID)
            {
                // The loop continues after a match, but a second prefab with the same id is
                // skipped here because its id was just recorded.
                if (aquiredItems.Contains(itemPrefab.itemID))
                {
                    return;
                }

                Item item = Instantiate(itemPrefab, new Vector2(4.75f, 15), Quaternion.identity);

                AudioManager.Instance.PlaySound(item.dropSound);

                newItems.Add(item);
                aquiredItems.Add(item.itemID);
                item.SetInteractable(false);
            }
        }
    }

    public void GiveItemAfter(ItemID itemID, float delay)
    {
        StartCoroutine(GiveItemAfterTime(itemID, delay));
    }

    IEnumerator GiveItemAfterTime(ItemID itemID, float delay)
    {
        yield return new WaitForSeconds(delay);
        GiveItem(itemID);
    }

    void LerpNewItems()
    {
        // Iterates a copy because arrived items are removed from newItems in the same pass.
        List<Item> itemCopy = new List<Item>();
        foreach (Item item in newItems)
        {
            itemCopy.Add(item);
        }

        foreach (Item item in itemCopy)
        {
            Vector2 itemPos = new Vector2(4.75f, 0);
            if (Vector2.Distance(item.transform.position, itemPos) > 0.1f)
            {
                // Moves 10 * deltaTime of the remaining distance each frame. For example, at 15
                // units away with deltaTime 0.02 the item moves 3 units, then 2.4, slowing as it
                // nears the target.
                item.transform.position = Vector2.Lerp(item.transform.position, itemPos, 10 * Time.deltaTime);
            }
            else
            {
                // Within 0.1 units the item stays where it is, without snapping to the target, and
                // becomes interactable.
                newItems.Remove(item);
                item.SetInteractable(true);
            }
        }
    }
}

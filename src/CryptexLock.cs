/*
 * Combination lock made of LockSlot digits. Each slot holds a digit from 0 to 9 that its scroll
 * controls step with wraparound. Every change shows the matching sprite and calls DigitChanged on
 * the lock, which checks all slots. When every slot matches its correctDigit, the lock spawns both
 * contents, the opened lock and its end piece as PhysicsItems flung apart by impulses, then plays
 * the open sound and destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;

public class CryptexLock : Item
{
    public List<LockSlot> slots = new List<LockSlot>();

    [Header("--- Unlocking ---")]
    public PhysicsItem contentsPrefab1;
    public PhysicsItem contentsPrefab2;
    public PhysicsItem unlockedLockPrefab;
    public PhysicsItem lockEndPrefab;
    public Transform lockEndSpawn;

    private bool unlocked;

    /// <summary>
    /// Returns at the first wrong slot. With an empty slots list the loop finds no wrong slot, so
    /// the lock opens on the first call.
    /// </summary>
    public void DigitChanged()
    {
        foreach (LockSlot slot in slots)
        {
            if (!slot.CurrentlyCorrect())
            {
                return;
            }
        }

        // unlocked stops a second Unlock if another slot changes before the Destroy at the end of
        // Unlock takes effect, since Unity defers that destruction to the end of the frame.
        if(!unlocked)
        {
            Unlock();
        }

    }

    private void Unlock()
    {
        // Every spawn copies the lock's pose except the end piece, which uses lockEndSpawn. The
        // impulses send the pieces different ways: the first contents go up and left, the second
        // down and left, the opened lock right and the end piece hard left.
        PhysicsItem contents1 = Instantiate(contentsPrefab1, transform.position, transform.rotation);
        contents1.AddForce(new Vector2(-5f, 10f), ForceMode2D.Impulse);

        PhysicsItem contents2 = Instantiate(contentsPrefab2, transform.position, transform.rotation);
        contents2.AddForce(new Vector2(-3f, -5f), ForceMode2D.Impulse);

        PhysicsItem lockItem = Instantiate(unlockedLockPrefab, transform.position, transform.rotation);
        lockItem.AddForce(new Vector2(15, 0.5f), ForceMode2D.Impulse);

        PhysicsItem lockEnd = Instantiate(lockEndPrefab, lockEndSpawn.position, lockEndSpawn.rotation);
        lockEnd.AddForce(new Vector2(-20f, -1f), ForceMode2D.Impulse);

        AudioManager.Instance.PlaySound("Open Lock");

        unlocked = true;

        Destroy(gameObject);
    }
}

public class LockSlot : MonoBehaviour
{
    public CryptexLock cryptexLock;
    /// <summary>
    /// Indexed by currentDigit, so it needs an entry for each digit from 0 to 9.
    /// </summary>
    public List<Sprite> sprites = new List<Sprite>();
    public int correctDigit;
    private int currentDigit;

    private SpriteRenderer spriteRenderer;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        currentDigit = Random.Range(0, 9);
        UpdateSlot();
    }

    public void IncreaseIndex()
    {
        currentDigit ++;
        // Wraps 9 up to 0.
        if(currentDigit > 9)
        {
            currentDigit = 0;
        }

        UpdateSlot();

    }
    public void DecreaseIndex()
    {
        currentDigit--;
        // Wraps 0 down to 9.
        if (currentDigit < 0)
        {
            currentDigit = 9;
        }

        UpdateSlot();

    }

    private void UpdateSlot()
    {
        spriteRenderer.sprite = sprites[currentDigit];
        cryptexLock.DigitChanged();
    }

    public bool CurrentlyCorrect()
    {
        return (currentDigit == correctDigit);
    }
}

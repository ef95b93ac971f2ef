/*
 * Plays the desk with mouse commands on a scene that GameTest rebuilds for each test. The tests
 * then check where items end up, their draw order and size, the cassette, the cryptex lock and its
 * pieces, the blacklight note and items handed out by the item manager. AssertAt allows 0.1 units
 * of error, and sounds are read from the printed text; a short wait after an action lets queued
 * sounds be printed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DeskTests : GameTest
{
    [Fact]
    public void DraggedItemKeepsItsGrabOffsetAndComesToTheFront()
    {
        // The letter rests at (-6, -3), so a grab at (-6.5, -3) holds it 0.5 left of its centre. A
        // drop at (-4.5, -2) must then leave the centre at (-4, -2).
        string sounds = Run("drag -6.5 -3 -4.5 -2", "wait 0.1");

        AssertAt(-4, -2, "Letter");
        Assert.Contains("sound: Grab Paper", sounds);
        Assert.Contains("sound: Drop Paper", sounds);
        Assert.Equal(Object.FindObjectsOfType<Item>().Max(i => i.largeSprite.sortingOrder), Find<Item>("Letter").largeSprite.sortingOrder);
    }

    [Fact]
    public void ItemStaysInsideTheNearestAllowedCanvasAndShrinksOverTheWindow()
    {
        // Released at (0, 4.5), the letter stops at (0, 0.75), kept inside a canvas instead of
        // following the cursor.
        Run("drag -6 -3 0 4.5");
        AssertAt(0, 0.75f, "Letter");

        // The gun may go over the window at y = 4, where it turns small, and it grows back at y =
        // -1.
        Run("drag 6 0.5 3 4");
        Assert.True(Find<Item>("Gun").minimised);
        AssertAt(3, 4, "Gun (small)");

        Run("drag 3 4 3 -1");
        Assert.False(Find<Item>("Gun").minimised);
        AssertAt(3, -1, "Gun");
    }

    [Fact]
    public void QuickClickMakesNoDropSoundAndTheDaggerAddsItsOwn()
    {
        string sounds = Run("click -6 0.5", "wait 0.1");

        Assert.Contains("sound: Grab Paper", sounds);
        Assert.Contains("sound: Grab Dagger", sounds);
        Assert.DoesNotContain("Drop", sounds);
    }

    [Fact]
    public void CassetteButtonsDriveTheTape()
    {
        AudioSource tape = Find<AudioSource>("Cassette");
        // Play is at x = -0.75, pause at 0 and the release at 0.75, all at y = -3.5.
        Assert.Contains("sound: Tape", Run("click -0.75 -3.5", "wait 0.1"));
        Assert.Equal("Cassette playing", Find<Cassette>("Cassette").buttonsSprite.sprite.name);

        // Pressing play while the tape plays only clicks the button.
        string again = Run("click -0.75 -3.5", "wait 0.1");
        Assert.Contains("sound: Cassette Button", again);
        Assert.DoesNotContain("Tape", again);

        Run("click 0 -3.5");
        Assert.False(tape.isPlaying);
        Assert.Equal("Cassette paused", Find<Cassette>("Cassette").buttonsSprite.sprite.name);
        Run("click -0.75 -3.5");
        Assert.True(tape.isPlaying);

        Assert.Contains("sound: Cassette Release", Run("click 0.75 -3.5", "wait 0.1"));
        Assert.False(tape.isPlaying);
        Assert.Equal("Cassette", Find<Cassette>("Cassette").buttonsSprite.sprite.name);
    }

    [Fact]
    public void LockOpensIntoThrownPiecesThatCanBeGrabbed()
    {
        string sounds = "";
        foreach (LockSlot slot in Find<CryptexLock>("Cryptex lock").slots)
        {
            // Ten clicks reach any of the ten digits, so each slot's loop ends even if the slot
            // never counts as correct.
            for (int i = 0; i < 10 && !slot.CurrentlyCorrect(); i++) sounds += Run($"click {slot.transform.position.x} -2.5");
        }
        sounds += Run("wait 1");

        Assert.Contains("sound: Open Lock", sounds);
        Assert.Null(Find<CryptexLock>("Cryptex lock"));
        Assert.Equal(4, Object.FindObjectsOfType<PhysicsItem>().Length);

        Vector2 ring = Find<Transform>("Ring(Clone)").position;
        Assert.True(ring != Find<Transform>("Open lock(Clone)").position);
        // Held for a second, the ring stays where it was pressed and then follows the move.
        Run($"press {ring.x} {ring.y}", "wait 1");
        AssertAt(ring.x, ring.y, "Ring(Clone)");
        Run($"move {ring.x + 1} {ring.y}", "release");
        AssertAt(ring.x + 1, ring.y, "Ring(Clone)");
    }

    [Fact]
    public void SlotDigitsWrapAroundBothWays()
    {
        SpriteRenderer slot = Find<SpriteRenderer>("Slot 1");
        // Once at digit 0, a click at y = -3.5 turns it to 9 and a click at y = -2.5 turns 9 back
        // to 0.
        for (int i = 0; i < 10 && slot.sprite.name != "digit 0"; i++) Run("click 3.25 -3.5");

        Assert.Contains("sound: Lock Interact", Run("click 3.25 -3.5", "wait 0.1"));
        Assert.Equal("digit 9", slot.sprite.name);
        Run("click 3.25 -2.5");
        Assert.Equal("digit 0", slot.sprite.name);
    }

    [Fact]
    public void BlacklightShowsTheHiddenNoteOnlyWhileHeld()
    {
        Assert.Null(Find<Transform>("Hidden note"));
        Run("press 7 -3");
        Assert.NotNull(Find<Transform>("Hidden note"));
        Run("release");
        Assert.Null(Find<Transform>("Hidden note"));
    }

    [Fact]
    public void GivenItemDropsInOnceAndIsInteractableOnceLanded()
    {
        ItemManager.Instance.GiveItem(ItemID.Map);
        Assert.Contains("sound: Drop Paper", Run("wait 0.1"));
        Item map = Find<Item>("Map(Clone)");
        // While it is dropping in, the map can't be used; after a second it has landed at (4.75,
        // 0).
        Assert.False(map.IsInteractable());

        Run("wait 1");
        AssertAt(4.75f, 0, "Map(Clone)");
        Assert.True(map.IsInteractable());

        // A second Map adds no copy. A delay of 1 keeps the diary away at 0.5 seconds, and it is
        // there by 1.5.
        ItemManager.Instance.GiveItem(ItemID.Map);
        ItemManager.Instance.GiveItemAfter(ItemID.Diary, 1);
        Run("wait 0.5");
        Assert.Single(Object.FindObjectsOfType<Item>(), i => i.itemID == ItemID.Map);
        Assert.Null(Find<Item>("Diary(Clone)"));
        Run("wait 1");
        Assert.NotNull(Find<Item>("Diary(Clone)"));
    }
}

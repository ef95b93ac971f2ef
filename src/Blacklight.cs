/*
 * Shows every object in enableOnGrab only while the left button is held on this item. They are
 * hidden at Start, shown on press and hidden again on release, each time after the base Item
 * handling.
 */
using System.Collections.Generic;
using UnityEngine;

public class Blacklight : Item
{
    public List<GameObject> enableOnGrab = new List<GameObject>();

    public override void Start()
    {
        base.Start();
        SetTurnedOn(false);
    }

    public override void LeftClickDown()
    {
        base.LeftClickDown();
        SetTurnedOn(true);
    }

    public override void LeftClickUp()
    {
        base.LeftClickUp();
        SetTurnedOn(false);
    }

    private void SetTurnedOn(bool on)
    {
        foreach (GameObject item in enableOnGrab)
        {
            item.SetActive(on);
        }
    }
}

/*
 * Names the trail kinds, with None as the default zero value.
 */
using UnityEngine;
using TMPro;

public enum TrailType
{
    None,
    Custom,
    Artillery,
    Coin
}

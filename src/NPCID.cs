/// <summary>
/// Identifies the characters, with None as the default zero value.
/// </summary>
public enum NPCID
{
    None,
    CarlWeston,
    HenryAshton,
    GrettaHoffbrau,
    HaroldWalpole,
    QuentinAshton,
    JaneHoffbrau,
    PhillidaWeston
}

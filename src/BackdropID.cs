/// <summary>
/// Names the backdrops, with None as the default zero value.
/// </summary>
public enum BackdropID
{
    None,
    Modern,
    Disco,
    War
}

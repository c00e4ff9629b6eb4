/// <summary>
/// Game mode.
/// </summary>
public enum GameMode
{
    /// <summary>
    /// The game modes.
    /// </summary>
    Normal,
    CoinGrab
}

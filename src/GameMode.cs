/// <summary>
/// Game mode.
/// </summary>
public enum GameMode
{
    Normal,
    CoinGrab
}

/// <summary>
/// Coloured sprite types.
/// </summary>
public enum ColouredSpriteType
{
    /// <summary>
    /// The sprite categories that the colouring system can tint separately.
    /// </summary>
    Ship,
    Alien,
    Effect,
    Powerup,
    Shield,
    Background
}

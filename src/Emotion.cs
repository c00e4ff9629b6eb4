/// <summary>
///  What mood is the text sending? (Affects start animation).
/// </summary>
public enum Emotion
{
    /// <summary>
    /// The mood sets which start animation the dialogue plays.
    /// </summary>
    Surprise,
    Sad,
    Angry
}

/// <summary>
/// What one ball did; raised through Events when the throw is done.
/// </summary>
public class ThrowResult
{
    public int HitsCount { get; set; }

    /// <summary>
    /// True marks a slot whose pin still stands.
    /// </summary>
    public bool[] Hits { get; set; }

    public bool IsClean { get; set; }
    public bool IsSplit { get; set; }
    public int ThrowNumber { get; set; }
    public int FrameNumber { get; set; }
    public bool IsBonus { get; set; }

    /// <summary>
    /// A bonus ball of the last frame is a strike when it knocks down a whole rack.
    /// </summary>
    public bool IsStrike
    {
        get { return IsClean && ThrowNumber == 0 || IsBonus && HitsCount == Hits.Length; }
    }

    public bool IsSpare
    {
        get { return IsClean && ThrowNumber == 1 && !IsStrike; }
    }
}

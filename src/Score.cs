using System.Collections.Generic;

/// <summary>
/// The balls of one player's match, totalled by ten-pin rules.
/// </summary>
public class Score
{
    private List<ThrowResult> _throws = new List<ThrowResult>();

    public void ScoreThrow(ThrowResult result)
    {
        _throws.Add(result);
    }

    /// <summary>
    /// A strike or a spare in frames 1-9 adds the pins of the next two balls or the next ball;
    /// balls not yet thrown add nothing.
    /// </summary>
    public int Total
    {
        get
        {
            int total = 0;
            for (int i = 0; i < _throws.Count; i++)
            {
                ThrowResult result = _throws[i];
                int bonus = result.FrameNumber == 9 ? 0 : result.IsStrike ? 2 : result.IsSpare ? 1 : 0;
                for (int j = i; j <= i + bonus && j < _throws.Count; j++)
                {
                    total += _throws[j].HitsCount;
                }
            }
            return total;
        }
    }
}

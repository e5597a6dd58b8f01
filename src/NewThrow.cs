/// <summary>
/// Event payloads for Events: StartGame and StopGame bracket a match, and NewThrow names who takes
/// a ball. ReadyForThrow follows pin placement, and ThrowDone builds a ThrowResult from a deck
/// tally.
/// </summary>
public class StartGame
{
	public APlayer[] players;
}

public class StopGame
{
}

public class MatchDone
{
}

public class NewThrow
{
    public APlayer player;

    public NewThrow(APlayer player)
    {
        this.player = player;
    }
}

public class ReadyForThrow
{
}

public class ThrowDone
{
    public ThrowDone(int hitsCount, bool[] hits, bool isClean, bool isSplit)
    {
        Result = new ThrowResult { HitsCount = hitsCount, Hits = hits, IsClean = isClean, IsSplit = isSplit };
    }

    public ThrowResult Result { get; private set; }
}

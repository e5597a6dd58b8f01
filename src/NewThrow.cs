/// <summary>
/// Event payloads passed through Events.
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

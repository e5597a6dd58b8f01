/// <summary>
/// Plays the game scene from the command line: [--petya] MODE [TOKEN ...].
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        new BowlingHost(args).Run();
    }
}

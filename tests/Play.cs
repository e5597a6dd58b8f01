using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example host on tokens and returns what it printed.
/// </summary>
public static class Play
{
    public static string Run(params string[] args)
    {
        return Capture(() => new BowlingHost(args).Run());
    }

    public static string Capture(Action play)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            play();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string[] Lines(string output, string start)
    {
        return output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith(start)).ToArray();
    }

    public static string LastRow(string output, string player)
    {
        return Lines(output, player + " ").Last();
    }
}

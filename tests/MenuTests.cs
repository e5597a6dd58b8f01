using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void BallOffTheLaneIsThrownAgainAndScoresNothing()
    {
        string output = Play.Run("button", "out", "7");

        Assert.Single(Play.Lines(output, "Warning: OUT OF"));
        Assert.Equal(2, Play.Lines(output, "Ball rolls ").Length);
        Assert.Single(Play.Lines(output, "Throw done!"));
        Assert.Equal("Player1 7", Play.LastRow(output, "Player1"));
    }

    [Fact]
    public void EscapeStopsTheMatchAndShowsTheEndMenu()
    {
        string output = Play.Run("button", "3", "esc");

        Assert.Single(Play.Lines(output, "Analytics: Match:Abort score=3"));
        Assert.Single(Play.Lines(output, "Player picks: main menu"));
        Assert.Single(Play.Lines(output, "Throw done!"));
    }

    [Fact]
    public void PlayAgainStartsAFreshMatchAfterAFullOneAndAfterEscape()
    {
        string zeros = string.Join(" ", Enumerable.Repeat("0", 20));
        string output = Play.Run(("button " + zeros + " again 3 esc again 5 4").Split(' '));

        Assert.Equal(2, Play.Lines(output, "Player picks: play again").Length);
        Assert.Equal(3, Play.Lines(output, "Analytics: Match:Start").Length);
        Assert.Equal(23, Play.Lines(output, "Throw done!").Length);
        Assert.Equal("Player1 9", Play.LastRow(output, "Player1"));
        Assert.Equal(new[] { 0, 3, 9 }, ScoreManager.GetOrCreate().scores.TakeLast(3));
    }

    [Fact]
    public void LeavingWithoutScreenManagerQuits()
    {
        BowlingHost host = new BowlingHost("button");
        Object.Destroy(ScreenManager.Instance.gameObject);

        string output = Play.Capture(host.Run);

        Assert.Single(Play.Lines(output, "Application.Quit"));
        Assert.Empty(Play.Lines(output, "SceneManager: "));
    }

    [Fact]
    public void CountSendsTheSweeperThroughItsWaypointsAndBack()
    {
        BowlingHost host = new BowlingHost("button", "5", "2");
        DeckCleaner cleaner = host.deck.cleaner;
        Vector3 start = cleaner.transform.position;
        int reached = 0;
        while (host.Step())
        {
            if (reached < cleaner.positions.Length && Vector3.Distance(cleaner.transform.position, cleaner.positions[reached]) <= 0.1f)
            {
                reached++;
            }
        }

        Assert.Equal(3, reached);
        Assert.True(Vector3.Distance(cleaner.transform.position, start) < 0.001f);
    }
}

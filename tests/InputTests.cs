using System.Linq;
using Xunit;

public class InputTests
{
    [Fact]
    public void TimedModeThrowsOnlyAfterTheHeadHoldsStill()
    {
        BowlingHost host = new BowlingHost("timed", "away", "5");
        float taken = -1f;
        float held = 0f;
        bool hidden = false;
        while (host.Step())
        {
            if (host.human.HasBall)
            {
                taken = taken < 0f ? UnityEngine.Time.time : taken;
                hidden |= !host.human.Ball.gameObject.activeSelf;
            }
            else if (taken >= 0f && held == 0f)
            {
                held = UnityEngine.Time.time - taken;
            }
        }

        Assert.True(hidden);
        Assert.InRange(held, 3.45f, 3.7f);
        Assert.Equal(5, host.human.Score.Total);
    }

    [Fact]
    public void ControllerThrowsOnTouchWithTheSwingsVelocity()
    {
        string output = Play.Run("controller", "10");

        string line = Assert.Single(Play.Lines(output, "Ball rolls "));
        float[] velocity = line.Substring(11).Trim('(', ')').Split(", ").Select(float.Parse).ToArray();
        Assert.Equal(0f, velocity[0], 0.0005f);
        Assert.True(velocity[2] > 1f);
        Assert.Equal("Player1 10", Play.LastRow(output, "Player1"));
    }

    [Fact]
    public void PetyaScoresOnHisOwnRow()
    {
        string output = Play.Run("--petya", "button", "1", "2", "3", "4");

        Assert.Equal("Player1 3", Play.LastRow(output, "Player1"));
        Assert.Equal("Petya 7", Play.LastRow(output, "Petya"));
    }

    [Fact]
    public void PickingAModeMidTurnMovesTheHeldBallToItsHand()
    {
        BowlingHost host = new BowlingHost("button", "timed", "4");
        bool inTimedHand = false;
        while (host.Step())
        {
            inTimedHand |= host.human.HasBall && host.human.Ball.transform.parent == host.human.timedInput.hand;
        }

        Assert.True(inTimedHand);
        Assert.Equal(4, host.human.Score.Total);
    }
}

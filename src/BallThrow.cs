/*
 * One throw by one player within a frame. The constructor subscribes to ReadyForThrow, raised once
 * the deck has placed pins, and to ThrowDone, raised once the deck has tallied fallen pins.
 * ReadyForThrow makes it raise NewThrow so the player takes a ball; ThrowDone completes the throw.
 * The result is then stamped with throw and frame numbers and raised again as an event of its own.
 */
using UnityEngine;

public class BallThrow
{
    APlayer _player;

    int _frameNumber;

    public int Number { get; private set; }

    public bool IsDone { get; private set; }
    public ThrowResult Result { get; private set; }


    ThrowResult _lastResult;

    public BallThrow(APlayer player, int frameNumber, int number, ThrowResult lastResult)
    {
        _frameNumber = frameNumber;
        _player = player;
        _lastResult = lastResult;
        Number = number;
		Events.Subscribe<ReadyForThrow>(OnReady);
		Events.Subscribe<ThrowDone>(OnThrowDone);
    }

    /// <summary>
    /// Only throw 0 can be a strike; a clean deck on a later throw is not one.
    /// </summary>
    public bool IsStrike { get { return Result.IsClean && Number == 0; } }

    /// <summary>
    /// Drops both subscriptions, for a throw abandoned before it finished.
    /// </summary>
    public void Stop()
    {
		Events.Unsubscribe<ReadyForThrow>(OnReady);
		Events.Unsubscribe<ThrowDone>(OnThrowDone);
    }

    public void BeginThrow()
    {
        Events.Raise(new NewThrow(_player));
    }

    void OnReady(ReadyForThrow data)
    {
        BeginThrow();
		Events.Unsubscribe<ReadyForThrow>(OnReady);
    }

    void OnThrowDone(ThrowDone aThrow)
    {
		Events.Unsubscribe<ThrowDone>(OnThrowDone);

        Debug.Log("Throw done!");
        IsDone = true;

        Result = aThrow.Result;
        Result.ThrowNumber = Number;
        Result.FrameNumber = _frameNumber;

        // Frame 9 is the last, counting from zero; there a throw is a bonus when the player's
        // previous result was a strike or a spare.
        if (_frameNumber == 9 && _lastResult != null)
        {
            Result.IsBonus = _lastResult.IsStrike || _lastResult.IsSpare;
        }
        else
        {
            Result.IsBonus = false;
        }

		Events.Raise(Result);
    }

	public void Update()
	{
	}
}

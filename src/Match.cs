/*
 * Runs one match: it holds the current Frame and advances it every Update, moving to the next
 * frame when one completes and stopping after the last. It plays applause, passes each throw to
 * the player's score and records analytics events. On stop, it pushes local players' totals to
 * ScoreManager. Update does nothing with a frame until Begin has run, and a repeated StopGame
 * returns at once.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;

public class Match : MonoBehaviour
{
    public Deck deck;
    public GvrAudioSource strikeApplause;
    public GvrAudioSource SpareApplause;

    private Frame _frame;
    private APlayer[] _players;

    public APlayer CurrentPlayer
    {
        get
        {
            // Throws when no match is running, since _frame is null then.
            return _frame.CurrentPlayer;
        }
    }

    public APlayer[] Players { get { return _players; } }

	public void Begin(APlayer[] players)
	{
	    _players = players;
	    // Starts at frame 0; the frame picks its first player on its first Update.
	    _frame = new Frame(this, players);

		foreach (var player in players)
		{
			player.StartGame();
		}

        Analytics.CustomEvent("Match:Start");

		Events.Raise(new StartGame { players = _players });
	}

    public void RepeatThrow()
    {
        _frame.RepeatThrow();
    }

    public void RegisterThrow(APlayer player, ThrowResult throwResult)
    {
        Analytics.CustomEvent("Match:Roll", new Dictionary<string, object>
        {
            { "hits", throwResult.HitsCount },
            { "strike", throwResult.IsStrike },
        });

        // Only one applause plays per throw, and strike is checked first.
        if (throwResult.IsStrike)
        {
            strikeApplause.Play();
        }
        else if (throwResult.IsSpare)
        {
            SpareApplause.Play();
        }

        player.Score.ScoreThrow(throwResult);
    }
    
    public void StopGame()
    {
        if (_frame == null)
        {
            return;
        }

        Dictionary<string, object> analyticData = null;

        // Read before the frame is discarded: only finishing the last frame counts as Done,
        // anything else as Abort.
        bool completed = _frame.IsCompleted && _frame.IsLast;

        // Cleared before StopGame is raised, as its handlers stop the match again.
        _frame.Stop();
        _frame = null;

		Events.Raise(new StopGame());

        foreach (var player in _players)
        {
            player.StopGame();
            if (player.IsLocal())
            {
                // With several local players only the last one's score reaches the Done or Abort
                // event; with none the data is null.
                analyticData = new Dictionary<string, object>
                {
                    {  "score",  player.Score.Total},
                };

				ScoreManager stats = ScoreManager.GetOrCreate();
				stats.PushScore(player.Score.Total);
			}
		}

        if (completed)
        {
            Analytics.CustomEvent("Match:Done", analyticData);
		}
        else
        {
            Analytics.CustomEvent("Match:Abort", analyticData);
        }

	}

	// Update is called once per frame
	void Update ()
    {
		// Escape stops the match and opens the end menu.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
            // Checked before the null-frame test, so Escape works with no match running.
            Game.Instance.ShowMainMenu();
            return;
		}

        if (_frame == null)
        {
            return;
        }

        _frame.Update();

        if (_frame.IsCompleted)
        {
            if (_frame.IsLast)
            {
                // всё, матч закончился
                StopGame();
            }
            else
            {
                // переходим на следующий фрейм
                _frame = Frame.NextFrame(_frame);

                // Uses the new frame's zero-based number, so moving into the second frame logs
                // frame_1.
                Analytics.CustomEvent("Match:NextFrame", new Dictionary<string, object>
				{
					{ "number", "frame_" + _frame.Number },
				});
			}
        }
    }
}

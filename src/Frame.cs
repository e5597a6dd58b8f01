/*
 * One frame of the match, numbered from 0 with 9 the last, in which each player in turn makes
 * throws. Update, called by Match each tick, starts the first player lazily. When the current
 * BallThrow is done, Update reports it to Match, stores it as the player's last result and picks
 * the next throw or player. The frame ends once the player index passes the last player. Each
 * throw after the first keeps the standing pins, and a new player starts on a full rack.
 */
using System;
using UnityEngine;

public class Frame
{
    APlayer[] _players;
    int _number;

    int _playerIndex;
    APlayer _curPlayer;

    BallThrow _curThrow;

    Match _match;
    Deck _deck;

    /// <summary>
    /// Highest throw number allowed, so 1 means throws 0 and 1; raised to 2 in the last frame after
    /// a strike or spare.
    /// </summary>
    int _throwLimit = 1;

    public Frame(Match match, APlayer[] players, int number = 0)
    {
        if (players == null)
        {
            throw new ArgumentNullException("players");
        }

        if (players.Length == 0)
        {
            throw new ArgumentException("Players is empty", "players");
        }

        _match = match;
        _deck = _match.deck;

        _number = number;
        _players = players;
        // Starts at -1 so the first NextPlayer call selects player 0.
        _playerIndex = -1;
    }

    public int Number { get { return _number; } }

    public bool IsLast { get { return _number == 9; } }

    public APlayer CurrentPlayer { get { return _curPlayer; } }

    public static Frame NextFrame(Frame frame)
    {
        return new Frame(frame._match, frame._players, frame._number + 1);
    }

    public void Stop()
    {
        if (_curThrow != null)
        {
            _curThrow.Stop();
            _curThrow = null;
        }
    }

    public void RepeatThrow()
    {
        // Needs a throw in progress; it re-raises NewThrow without touching the deck.
        _curThrow.BeginThrow();
    } 

    void NextPlayer()
    {
        _curThrow = null;
        _curPlayer = null;
        _playerIndex++;
        if (_playerIndex >= _players.Length)
        {
            IsCompleted = true;
        }
        else
        {
            _curPlayer = _players[_playerIndex];
            NextThrow();
        }
    }

    public bool IsCompleted
    {
        get; protected set;
    }

    public void Update()
    {
        if (IsCompleted)
        {
            return;
        }

        if (_curThrow == null)
        {
            NextPlayer();
        }

        _curThrow.Update();
                
        if (_curThrow.IsDone)
        {
            _match.RegisterThrow(_curPlayer, _curThrow.Result);
            _curPlayer.LastResult = _curThrow.Result;

            // Example in the last frame: a strike on throw 0 sets the limit to 2 and gives throw
            // 1. Throw 1 is below the limit and, not being throw 0, is no strike, so throw 2
            // follows. Throw 2 reaches the limit and ends the turn unless its result is a spare.
            if (_curThrow.Number >= _throwLimit)
            {
                if (IsLast && _curThrow.Result.IsSpare)
                {
                    // бросок за спарэ
                    _throwLimit = 2;                    
                    NextThrow();
                }
                else
                {
                    NextPlayer();
                }
            }
            else
            {
                // если это последний фрейм и после страйка
                if (_curThrow.IsStrike)
                {
                    if (!IsLast)
                    {
                        NextPlayer();
                    }
                    else
                    {
                        // бросок за страйк
                        _throwLimit = 2;
                        NextThrow();
                    }
                }
                else
                {
                    // удачный бросок
                    NextThrow();
                }
            }
            
        }

    }

    void NextThrow()
    {
        // A fresh player has no current throw, so numbering restarts at 0.
        var number = _curThrow == null ? 0 : _curThrow.Number + 1;
        _curThrow = new BallThrow(_curPlayer, _number, number, _curPlayer.LastResult);

        // Only throw 0 asks for a fresh rack; the BallThrow waits for the deck's ReadyForThrow
        // before the player gets a ball.
        _deck.Place(number == 0);
    }
}

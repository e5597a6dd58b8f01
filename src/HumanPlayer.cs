/*
 * Local player whose throwing is handled by one of three input strategies, picked from
 * PlayerConfig when the game starts. Only the chosen strategy's GameObject is left active; its
 * hand holds the ball, and it calls back into ShowBall, HideBall and ThrowBall. A ball exists from
 * the NewThrow naming this player until it is thrown or the game stops.
 */
using UnityEngine;

public class HumanPlayer : APlayer
{
    public Ball ballPrefab;
    public float power = 1f;
    public Transform head;

    [Header("Input")]
    public ButtonInputStrategy buttonInput;
    public TimedInputStrategy timedInput;
    public ControllerInputStrategy controllerInput;

    private BaseInputStrategy _input;

    public Ball Ball
    {
        get { return _ball; }
    }
   
    public bool HasBall
    {
        get
        {
            return _ball != null;
        }
    }

    /// <summary>
    /// Used by strategies while aim is off the deck; deactivating keeps the ball, so HasBall stays
    /// true.
    /// </summary>
    public void HideBall()
    {
        if (_ball != null)
        {
            _ball.gameObject.SetActive(false);
        }
    }

    public void ShowBall()
    {
        if (_ball != null)
        {
            _ball.gameObject.SetActive(true);
        }
    }
    

    private Ball _ball;

    public override bool IsLocal()
	{
        return true;
	}

    public override void StartGame()
    {
        base.StartGame();
        // TakeBall later uses the _input set here, so StartGame must come before the first
        // NewThrow for this player.
        SetupInput(PlayerConfig.Instance.inputMode);        
    }

    public override void StopGame()
    {
        base.StopGame();
        if (_ball != null)
        {
            Destroy(_ball.gameObject);
            _ball = null;
        }
    }

    public void SetupInput(InputMode inputMode)
    {
        if (inputMode == InputMode.Button)
        {
            _input = buttonInput;

            buttonInput.gameObject.SetActive(true);
            timedInput.gameObject.SetActive(false);
            controllerInput.gameObject.SetActive(false);
        }
        else if (inputMode == InputMode.Timed)
        {
            _input = timedInput;

            buttonInput.gameObject.SetActive(false);
            timedInput.gameObject.SetActive(true);
            controllerInput.gameObject.SetActive(false);
        }
        else
        {
            // Any mode other than Button and Timed selects the controller strategy.
            _input = controllerInput;

            buttonInput.gameObject.SetActive(false);
            timedInput.gameObject.SetActive(false);
            controllerInput.gameObject.SetActive(true);
        }

        // A held ball is recreated in the new strategy's hand, and that strategy gets OnBallTaken.
        if (_ball != null)
        {
            Destroy(_ball.gameObject);
            _ball = null;

            TakeBall(new NewThrow(this));
        }
    }

    public override string GetName()
    {
        return "Player1";
    }

    protected override void TakeBall(NewThrow data)
    {
        base.TakeBall(data);
                
        // Every player hears each NewThrow; only the named one spawns a ball.
        if (data.player != this)
        {
            return;
        }
                
        _ball = Instantiate(ballPrefab, Vector3.zero, Quaternion.identity);
        // Placed at the local origin of the active strategy's hand.
        _ball.transform.SetParent(_input.hand, false);

        _input.OnBallTaken();
    }

    // общий метод, который вызывает стратегия ввода
    public void ThrowBall()
    {
        ThrowBall(head.forward * power);
    }

    // непосредственый бросок, вызывается теми контроллерами, которым нужен другой вектор силы
    public void ThrowBall(Vector3 force)
    {
        // Requires a held ball. Afterwards HasBall is false and Ball returns null, which the
        // strategies check before charging or tracking.
        _ball.Throw(force);
        _ball = null;

        _input.OnThrown();
    }
}

/*
 * Builds a bowling scene in code, then drives it frame by frame from a queue of tokens, playing
 * both the human player and the physics. Each Step fires pending throw animations and resolves
 * each released ball through Roll. It then either runs the end menu or, when a ball is held and no
 * outcome is pending, reads tokens. Finally it sets the controller and input state and advances
 * the engine by a fixed 0.02 seconds. The pending outcome in _ball links ReadTokens, which sets
 * it, to Roll, which uses it once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part: builds the game scene in code, runs its frames, and acts as the player and
/// as the physics, from a list of tokens.
/// </summary>
public class BowlingHost
{
    /// <summary>
    /// Fixed frame length in seconds, and also the rate at which _away runs down and _swing builds
    /// up, so one second of either is 50 frames.
    /// </summary>
    private const float Delta = 0.02f;

    public Game game;
    public Deck deck;
    public HumanPlayer human;

    private Queue<string> _tokens;
    /// <summary>
    /// Outcome of the next ball: "out" or a pin count such as "7". It is null while none is
    /// pending, and only then may ReadTokens run.
    /// </summary>
    private string _ball;
    private Quaternion _facing;
    private float _away;
    private float _swing;
    /// <summary>
    /// Time the end menu was first seen, or 0 while Menu is not waiting.
    /// </summary>
    private float _menuShown;
    private float _end;
    private bool _ended;

    public BowlingHost(params string[] args)
    {
        // The first argument other than --petya must name an InputMode, matched ignoring case; a
        // missing or unknown one throws. For example, "--petya MODE 7 out" gives that mode, the
        // tokens 7 and out, and builds Petya.
        List<string> words = args.Where(a => a != "--petya").ToList();
        PlayerConfig.Instance.inputMode = Enum.Parse<InputMode>(words[0], true);
        _tokens = new Queue<string>(words.Skip(1));
        PlayerLoop.Load(() => Build(args.Contains("--petya")));
        // Once Time.time passes 1200 seconds after construction, Step calls End.
        _end = Time.time + 1200f;
    }

    private static GameObject New(string name, Transform parent = null, Vector3 position = default)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        return go;
    }

    private void Build(bool withPetya)
    {
        Light sun = New("Sun").AddComponent<Light>();
        sun.type = LightType.Directional;
        sun.transform.rotation = Quaternion.Euler(50f, -30f, 0f);

        GameObject deckObject = New("Deck", null, new Vector3(0f, 0f, 18f));
        deck = deckObject.AddComponent<Deck>();
        deck.hitSound = deckObject.AddComponent<GvrAudioSource>();
        for (int row = 0, slot = 1; row < 4; row++)
        {
            for (int i = 0; i <= row; i++, slot++)
            {
                // Ten slots named 1 to 10, in rows of 1 to 4 that are 0.3 apart across and 0.26
                // deep and centred on x = 0; slots 7-10 sit at x -0.45, -0.15, 0.15 and 0.45, with
                // z 0.78.
                New(slot.ToString(), deckObject.transform, new Vector3((i - row / 2f) * 0.3f, 0f, row * 0.26f));
            }
        }
        GameObject pin = New("Pin");
        deck.pinTemplate = pin.AddComponent<Pin>();
        pin.AddComponent<Rigidbody>();
        PlayerLoop.Prefab(pin);

        GameObject sweeper = New("Sweeper", null, new Vector3(0f, 1f, 17.6f));
        deck.cleaner = sweeper.AddComponent<DeckCleaner>();
        sweeper.AddComponent<Rigidbody>();
        deck.cleaner.deck = deck;
        deck.cleaner.positions = new[] { new Vector3(0f, 0.2f, 17.6f), new Vector3(0f, 0.2f, 19f), new Vector3(0f, 1f, 19f) };

        Match match = New("Match").AddComponent<Match>();
        match.deck = deck;
        match.strikeApplause = New("StrikeApplause", match.transform).AddComponent<GvrAudioSource>();
        match.SpareApplause = New("SpareApplause", match.transform).AddComponent<GvrAudioSource>();

        GameObject ballObject = New("Ball");
        Ball ball = ballObject.AddComponent<Ball>();
        ballObject.AddComponent<Rigidbody>().isKinematic = true;
        // Roll hands this collider to the triggers of BallCleaner and Deck.
        ballObject.AddComponent<Collider>();
        ball.contactSound = ballObject.AddComponent<GvrAudioSource>();
        ball.shadowProjector = New("Shadow", ballObject.transform).transform;
        PlayerLoop.Prefab(ballObject);

        human = New("Player1").AddComponent<HumanPlayer>();
        human.ballPrefab = ball;
        human.head = Head(human.transform);
        // Baseline head rotation; every frame Step restores it or turns it 90 degrees about y from
        // it.
        _facing = human.head.rotation;
        human.buttonInput = Strategy<ButtonInputStrategy>("ButtonInput", null);
        human.timedInput = Strategy<TimedInputStrategy>("TimedInput", null);
        Transform pivot = New("ControllerPivot", human.transform, new Vector3(0.25f, 1.2f, 0.2f)).transform;
        human.controllerInput = Strategy<ControllerInputStrategy>("ControllerInput", pivot);
        human.controllerInput.pivot = pivot;
        human.controllerInput.trackRotation = true;
        GvrController.State = GvrConnectionState.Connected;
        List<APlayer> players = new List<APlayer> { human };

        if (withPetya)
        {
            GameObject petyaObject = New("Petya", null, new Vector3(1.5f, 0f, 0f));
            petyaObject.AddComponent<Animator>();
            BtnPlayer petya = petyaObject.AddComponent<BtnPlayer>();
            petya.ballPrefab = ball;
            petya.head = Head(petya.transform);
            petya.hand = New("Hand", petya.head, new Vector3(0.25f, -0.5f, 0.3f)).transform;
            players.Add(petya);
        }

        ScoreBoardUI board = New("ScoreBoard").AddComponent<ScoreBoardUI>();
        GameObject rowObject = New("Row", board.transform);
        rowObject.AddComponent<UnityEngine.UI.Text>();
        board.playerScore = rowObject.AddComponent<PlayerScoreItem>();

        game = New("Game").AddComponent<Game>();
        game.match = match;
        game.players = players.ToArray();
        game.gameEndMenu = New("GameEndMenu").AddComponent<GameEndMenu>();
        game.gameEndMenu.gameObject.SetActive(false);
        game.ingameMenu = New("InputMenu").AddComponent<InputMenu>();
        game.ingameMenu.player = human;
        game.ingameMenu.gameObject.SetActive(false);

        New("BallCleaner").AddComponent<BallCleaner>();
        New("Ads").AddComponent<ImmersvWrapper>();
        New("ScreenManager").AddComponent<ScreenManager>();
    }

    private Transform Head(Transform player)
    {
        Transform head = New("Head", player, new Vector3(0f, 1.6f, 0f)).transform;
        head.LookAt(deck.transform.GetChild(0).position);
        return head;
    }

    private T Strategy<T>(string name, Transform handParent) where T : BaseInputStrategy, new()
    {
        GameObject go = New(name, human.head);
        // Each strategy sits under the human's head, starts inactive, and carries the Animator
        // that Step watches for the Throw trigger.
        go.SetActive(false);
        go.AddComponent<Animator>();
        T strategy = go.AddComponent<T>();
        strategy.deck = deck;
        strategy.player = human;
        // Only the controller strategy passes a parent; its hand hangs 0.6 below the pivot, while
        // the others' hands sit ahead of and below their own object.
        strategy.hand = New("Hand", handParent ?? go.transform, handParent ? new Vector3(0f, -0.6f, 0f) : new Vector3(0.25f, -0.5f, 0.3f)).transform;
        return strategy;
    }

    private static List<T> Find<T>()
    {
        // Searches every listed object, active or not, so animators on inactive strategies are
        // included.
        return PlayerLoop.objects.Select(go => go.GetComponent<T>()).Where(c => c != null).ToList();
    }

    /// <summary>
    /// One frame: the player's and the physics' part, then the engine's.
    /// </summary>
    public bool Step()
    {
        if (_ended)
        {
            return false;
        }
        // The trigger is cleared before ThrowBall is sent, so each Throw trigger throws once.
        foreach (Animator animator in Find<Animator>().Where(a => a.trigger == "Throw"))
        {
            animator.trigger = null;
            animator.gameObject.SendMessage("ThrowBall");
        }
        List<Ball> balls = Find<Ball>();
        // A ball with no parent has left the hand, and it is resolved in the same frame it is
        // found.
        foreach (Ball ball in balls.Where(b => b.transform.parent == null))
        {
            Roll(ball);
        }
        if (game.gameEndMenu.gameObject.activeSelf)
        {
            Menu();
        }
        else if (_ball == null && balls.Any(b => b && b.transform.parent != null))
        {
            // Tokens are read only while some ball is held and no outcome is pending, so each
            // outcome is set before its throw.
            ReadTokens();
        }
        Input.axes["Fire1"] = _ball != null ? 1f : 0f;
        // "away" sets _away to 1, which falls by 0.02 per frame, so the head stays turned for
        // about 50 frames.
        human.head.rotation = _away > 0f ? Quaternion.Euler(0f, 90f, 0f) * _facing : _facing;
        _away -= Delta;
        bool swinging = _ball != null && _away <= 0f && human.HasBall && human.controllerInput.gameObject.activeSelf;
        _swing = swinging ? _swing + Delta : 0f;
        // Pitch falls from 60 to -30 degrees as _swing rises to 0.5, for example 60 - 180 * 0.25 =
        // 15 at 0.25; touch goes down once _swing passes 0.5, after about 25 frames.
        GvrController.Orientation = Quaternion.Euler(60f - 180f * Math.Min(_swing, 0.5f), 0f, 0f);
        GvrController.TouchDown = _swing > 0.5f;
        PlayerLoop.Frame(Delta);
        // Keys count as down for one frame only, so an Escape from ReadTokens is seen once.
        Input.keysDown.Clear();
        if (Time.time > _end)
        {
            End();
        }
        return !_ended;
    }

    public void Run()
    {
        while (Step())
        {
        }
    }

    private void ReadTokens()
    {
        while (_ball == null)
        {
            // An exhausted token list acts as esc.
            string token = _tokens.Count > 0 ? _tokens.Dequeue() : "esc";
            if (token == "esc")
            {
                Input.keysDown.Add(KeyCode.Escape);
                // Escape leaves _ball null, so tokens are read again on a later frame while a ball
                // is still held.
                return;
            }
            if (token == "away")
            {
                // "away" does not end the loop, so the following tokens are read in the same call.
                _away = 1f;
            }
            else if (token == "out" || char.IsDigit(token[0]))
            {
                _ball = token;
            }
            else
            {
                // Any other token must name an InputMode, ignoring case, or Enum.Parse throws;
                // reading then continues.
                game.ingameMenu.SelectInputMode(Enum.Parse<InputMode>(token, true));
            }
        }
    }

    /// <summary>
    /// The ball touches the lane, then leaves it, or knocks down the next standing pins in slot
    /// order and reaches the back of the deck.
    /// </summary>
    private void Roll(Ball ball)
    {
        Console.WriteLine("Ball rolls " + ball.Body.velocity);
        ball.gameObject.SendMessage("OnCollisionEnter", new Collision());
        if (_ball == "out")
        {
            // The ball that leaves the lane goes to BallCleaner's trigger and is destroyed without
            // touching pins.
            UnityEngine.Object.FindObjectOfType<BallCleaner>().gameObject.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
            UnityEngine.Object.Destroy(ball.gameObject);
        }
        else
        {
            // Knocks down the first N standing pins in deck.Pins order; "3" with all pins standing
            // takes the first three, a count above the standing pins takes them all, and "0" takes
            // none. The list is built before the loop so that the tipping and messages inside
            // cannot change the sequence being read.
            foreach (Pin pin in deck.Pins.Where(p => p != null && !p.IsShotdown()).Take(int.Parse(_ball)).ToList())
            {
                // A 90 degree tilt is past IsShotdown's 45 degree limit, so the pin counts as
                // down.
                pin.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
                pin.gameObject.SendMessage("OnCollisionEnter", new Collision());
                ball.gameObject.SendMessage("OnCollisionEnter", new Collision());
            }
            deck.gameObject.SendMessage("OnTriggerEnter", ball.GetComponent<Collider>());
        }
        // Clearing the outcome lets ReadTokens run again when the next ball is held.
        _ball = null;
    }

    /// <summary>
    /// The end menu: after half a second the player picks play again or the main menu.
    /// </summary>
    private void Menu()
    {
        if (_menuShown == 0f)
        {
            _menuShown = Time.time;
        }
        // Waits 0.5 seconds, which is 25 frames at Delta.
        if (Time.time < _menuShown + 0.5f)
        {
            return;
        }
        _menuShown = 0f;
        // Only an "again" token at the front replays; any other token, or none, leaves to the main
        // menu and ends the run with that token unread.
        if (_tokens.Count > 0 && _tokens.Peek() == "again")
        {
            _tokens.Dequeue();
            Console.WriteLine("Player picks: play again");
            game.StartMatch();
            return;
        }
        Console.WriteLine("Player picks: main menu");
        game.LeaveToMainMenu();
        End();
    }

    private void End()
    {
        _ended = true;
        Console.WriteLine("Scores kept: " + string.Join(" ", ScoreManager.GetOrCreate().scores));
        PlayerLoop.Load(null);
    }
}

/*
 * Scene-level singleton that starts a match two seconds after Start and toggles the in-game and
 * end menus. It shows an ad before each match when an ad wrapper exists. A StopGame event brings
 * up the end menu.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    private static Game _instance;

    public static Game Instance
    {
        get
        {
            return _instance;
        }
    }

    public GameEndMenu gameEndMenu;
    public InputMenu ingameMenu;
    public Match match;

    public APlayer[] players;


    void Awake()
    {
        // A second Game destroys its own GameObject and keeps the first instance.
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
		UnityEngine.Analytics.Analytics.CustomEvent("Screen:Game");

		// Invoked by name, so the string must match the StartMatch method name.
		Invoke("StartMatch", 2);


		Events.Subscribe<StopGame>(OnMatchDone);
    }

    void OnDestroy()
    {
        Events.Unsubscribe<StopGame>(OnMatchDone);
    }

	private void OnMatchDone(StopGame data)
	{
		ShowMainMenu();
	}

	private void ShowAds()
	{
		ImmersvWrapper wrapper = FindObjectOfType<ImmersvWrapper>();
		if (wrapper)
		{
			wrapper.ShowAds();
		}
	}

    public void StartMatch()
    {
		ShowAds();
		
		gameEndMenu.Hide();
        ingameMenu.Show();

        match.Begin(players);
	}

    public void StopMatch()
    {
        match.StopGame();
    }

    public void ShowMainMenu()
    {
        // When reached from the StopGame event the match is already cleared, so match.StopGame
        // returns at once.
        StopMatch();

        gameEndMenu.Show();
        ingameMenu.Hide();
    }

    public void LeaveToMainMenu()
    {
		ScreenManager manager = ScreenManager.Instance;
		// Without a ScreenManager instance the application quits instead.
		if (manager != null)
		{
			manager.LoadScene("MainMenu");
		}
		else
		{
			Application.Quit();
		}
	}

}

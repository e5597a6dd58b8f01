/// <summary>
/// Settings that the main menu picks for the game scene; made on first use.
/// </summary>
public class PlayerConfig
{
    private static PlayerConfig _instance;

    public static PlayerConfig Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new PlayerConfig();
            }
            return _instance;
        }
    }

    public InputMode inputMode;
}

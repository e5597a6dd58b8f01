using UnityEngine;

public class InputMenu : MonoBehaviour
{
    public HumanPlayer player;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Called by the mode buttons; the mode is kept for later matches and applied at once, also
    /// mid-turn.
    /// </summary>
    public void SelectInputMode(InputMode mode)
    {
        PlayerConfig.Instance.inputMode = mode;
        player.SetupInput(mode);
    }
}

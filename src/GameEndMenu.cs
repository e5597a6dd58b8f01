/*
 * Shows or hides this menu by setting its own GameObject active.
 */
using UnityEngine;

public class GameEndMenu : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One scoreboard row: the player's name and total.
/// </summary>
public class PlayerScoreItem : MonoBehaviour
{
    public APlayer player;

    public void UpdateScore()
    {
        GetComponent<Text>().text = player.GetName() + " " + player.Score.Total;
    }
}

/*
 * Builds one scoreboard row per player on each StartGame by cloning a hidden template under the
 * template's parent. While a game runs, each ThrowResult refreshes every row half a second later.
 * StopGame drops the throw and stop subscriptions, while StartGame stays subscribed for the next
 * game.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreBoardUI : MonoBehaviour {

    public PlayerScoreItem playerScore;

    private List<PlayerScoreItem> _items = new List<PlayerScoreItem>();

    void Awake() {
        // The template stays inactive, so only clones are visible.
        playerScore.gameObject.SetActive(false);
        Events.Subscribe<StartGame>(OnStartGame);
    }

    void OnDestroy() {
        // All three are removed because destruction may happen mid-game.
        Events.Unsubscribe<StartGame>(OnStartGame);
        Events.Unsubscribe<StopGame>(OnStopGame);
        Events.Unsubscribe<ThrowResult>(OnThrow);
    }

    void OnStopGame(StopGame data) {
        Events.Unsubscribe<StopGame>(OnStopGame);
        Events.Unsubscribe<ThrowResult>(OnThrow);
    }

    void OnStartGame(StartGame data) {
        Events.Subscribe<ThrowResult>(OnThrow);
        Events.Subscribe<StopGame>(OnStopGame);

        // Rows from an earlier game are destroyed so repeated starts don't stack rows.
        Clear();

        for (var i = 0; i < data.players.Length; i++) {
            var obj = Instantiate(playerScore);
            obj.transform.SetParent(playerScore.transform.parent, false);
            obj.player = data.players[i];
            obj.gameObject.SetActive(true);

            _items.Add(obj);
        }

        UpdateScore();
    }

    void OnThrow(ThrowResult data) {
        // Invoke resolves the method by name, so renaming UpdateScore silently breaks this.
        Invoke("UpdateScore", 0.5f);
    }

    void Clear() {
        foreach (var item in _items) {
            Destroy(item.gameObject);
        }

        _items.Clear();
    }

    void UpdateScore() {
        foreach (var item in _items) {
            item.UpdateScore();
        }
    }

}

/*
 * Holds the final scores on one object that survives scene loads. GetOrCreate returns the one
 * found or makes and keeps a new one, and PushScore appends with no limit or de-duplication.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the final scores across scene loads.
/// </summary>
public class ScoreManager : MonoBehaviour
{
    public List<int> scores = new List<int>();

    public static ScoreManager GetOrCreate()
    {
        ScoreManager manager = FindObjectOfType<ScoreManager>();
        if (manager == null)
        {
            manager = new GameObject("ScoreManager").AddComponent<ScoreManager>();
            DontDestroyOnLoad(manager.gameObject);
        }
        return manager;
    }

    public void PushScore(int score)
    {
        scores.Add(score);
    }
}

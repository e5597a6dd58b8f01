using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes by name; the first one stays across scene loads, later copies destroy themselves.
/// </summary>
public class ScreenManager : MonoBehaviour
{
    private static ScreenManager _instance;

    public static ScreenManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        if (_instance != null)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}

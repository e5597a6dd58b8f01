// Stand-in for UnityEngine.SceneManagement.SceneManager: loading prints the scene's name and ends the
// current scene; the other scenes are not part of this project.
using System;

namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static void LoadScene(string sceneName)
    {
        Console.WriteLine("SceneManager: loading " + sceneName);
        PlayerLoop.Load(null);
    }
}

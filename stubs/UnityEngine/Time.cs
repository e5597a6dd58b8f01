// Stand-in for UnityEngine.Time: game time, advanced by PlayerLoop.Frame.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime;
    public static float time;
}

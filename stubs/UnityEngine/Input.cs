// Stand-in for UnityEngine.Input: the axes and keys that the host sets for each frame.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
    public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
    public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

    public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0f;
    public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
}

// Stand-in for UnityEngine.Mathf: the float helpers the scripts call.
using System;

namespace UnityEngine;

public static class Mathf
{
    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    public static float Pow(float f, float p) => MathF.Pow(f, p);
}

// Stand-in for UnityEngine.Gizmos: the editor's drawing, which has no screen here.
namespace UnityEngine;

public static class Gizmos
{
    public static Color color;

    public static void DrawLine(Vector3 from, Vector3 to)
    {
    }
}

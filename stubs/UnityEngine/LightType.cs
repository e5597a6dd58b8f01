// Stand-in for UnityEngine.LightType.
namespace UnityEngine;

public enum LightType
{
    Directional
}

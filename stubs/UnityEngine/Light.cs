// Stand-in for UnityEngine.Light: a light of the scene.
using System.Linq;

namespace UnityEngine;

public class Light : Behaviour
{
    public LightType type;

    public static Light[] GetLights(LightType type, int layer)
    {
        return PlayerLoop.objects.Where(go => go.activeInHierarchy).Select(go => go.GetComponent<Light>()).Where(l => l && l.type == type).ToArray();
    }
}

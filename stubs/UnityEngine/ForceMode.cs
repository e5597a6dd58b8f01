// Stand-in for UnityEngine.ForceMode: how a force acts on a body.
namespace UnityEngine;

public enum ForceMode
{
    Impulse
}

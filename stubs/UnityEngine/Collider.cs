// Stand-in for UnityEngine.Collider: marks the part that the host's physics touches.
namespace UnityEngine;

public class Collider : Component
{
}

// Stand-in for UnityEngine.Collision: the payload of OnCollisionEnter.
namespace UnityEngine;

public class Collision
{
}

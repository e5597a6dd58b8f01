// Stand-in for UnityEngine.Behaviour: a component that can act.
namespace UnityEngine;

public class Behaviour : Component
{
}

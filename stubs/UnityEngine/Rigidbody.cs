// Stand-in for UnityEngine.Rigidbody: a body of mass 1 whose motion the host plays.
namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public bool isKinematic;

    public Vector3 position { get => transform.position; set => transform.position = value; }

    public void AddForce(Vector3 force, ForceMode mode) => velocity += force;
    public void Sleep() => velocity = Vector3.zero;
}

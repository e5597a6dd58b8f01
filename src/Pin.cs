using UnityEngine;

public class Pin : MonoBehaviour, IPoolItem
{
    public Deck deck;

    /// <summary>
    /// A pin tipped more than 45 degrees from upright is down.
    /// </summary>
    public bool IsShotdown()
    {
        return Vector3.Angle(transform.up, Vector3.up) > 45f;
    }

    public void Init()
    {
        GetComponent<Rigidbody>().velocity = Vector3.zero;
    }

    private void OnCollisionEnter(Collision collision)
    {
        deck.PlayHitSound();
    }
}

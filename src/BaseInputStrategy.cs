/*
 * Shared base for the input strategies a HumanPlayer switches between. It holds the hand
 * transform, checks aim against the deck and forwards throws to the player, with hooks for when a
 * ball is taken and thrown.
 */
using UnityEngine;

public class BaseInputStrategy : MonoBehaviour
{
    public float aimDeviation = 0.8f;

    public Transform hand;
    public Deck deck;
    public HumanPlayer player;

    public bool IsValidDirection()
    {
        Vector3 targetCenter = deck.GetCenter();
        float dot = Vector3.Dot((targetCenter-transform.position).normalized, transform.forward);
        
        // The dot product of unit vectors is the cosine of their angle, so 0.8 accepts aim within
        // about 37 degrees of the deck's first slot.
        return dot >= aimDeviation;
    }

    public virtual void OnBallTaken()
    {
        
    }

	public void ThrowBall()
    {
        player.ThrowBall();
		OnThrown();
    }

    public virtual void OnThrown()
    {
        
    }
}

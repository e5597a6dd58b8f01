/*
 * A ball entering this trigger makes the match repeat the current throw, which re-raises NewThrow
 * for the same player.
 */
using UnityEngine;

public class BallCleaner : MonoBehaviour
{

	private void OnTriggerEnter(Collider collider)
	{
		Ball ball = collider.GetComponent<Ball>();
		if (ball != null)
		{
			Match match = FindObjectOfType<Match>();
            Debug.LogWarning("OUT OF FUCK'N MAP");
			match.RepeatThrow();
		}
	}

}

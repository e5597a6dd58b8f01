/*
 * Player that spawns its own ball in hand when a NewThrow names it. Fire1 starts the Throw
 * animation, and ThrowBall launches the ball along the head's forward direction.
 */
using UnityEngine;

public class BtnPlayer : APlayer
{
    public Ball ballPrefab;
    public float power = 1f;
    public Transform hand;
    public Transform head;
    public float animSpeed = 1f;

    private Ball _ball;

    private Animator _anim;
    private bool _throwing;

    public override string GetName()
    {
        return "Petya";
    }

    public override void StartGame()
    {
        base.StartGame();
        
        // The Animator is fetched only here, so a ball must not appear before StartGame has run.
        _anim = GetComponent<Animator>();
        _anim.speed = animSpeed;
	}

    protected override void TakeBall(NewThrow data)
    {
        base.TakeBall(data);
        
        Debug.Log("Take ball...");

        // Every player receives each NewThrow; only the named one creates a ball.
        if (data.player != this)
        {
            return;
        }

        _ball = Instantiate(ballPrefab, Vector3.zero, Quaternion.identity);
        // worldPositionStays false puts the ball at the hand's local origin.
        _ball.transform.SetParent(hand, false);

        Debug.Log("Ball created");
    }

    private void Update()
    {
        if (_ball != null && !_throwing)
        {
            if (Input.GetAxis("Fire1") > 0.1f)
            {
                // Blocks retriggering until ThrowBall clears the flag.
                _throwing = true;
                _anim.SetTrigger("Throw");
            }            
        }
    }

    public void ThrowBall()
    {        
        _ball.Throw(head.forward * power);
        _ball = null;
        _throwing = false;
    }


}

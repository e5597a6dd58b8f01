/*
 * Input strategy for the Gvr controller: it can copy the controller's orientation onto a pivot and
 * tracks the held ball's velocity from its position each frame. A touchpad press releases the ball
 * with that velocity instead of an impulse. While aim is off the deck, the ball is hidden and
 * tracking pauses.
 */
using UnityEngine;


public class ControllerInputStrategy : BaseInputStrategy
{
    public Transform pivot; // этот тип будет крутиться за гугл.контроллером
    public float power = 1f;

    public bool trackRotation;

    private bool _throwing;

    public bool logAccel;
    private float _accTime = 0.25f;

    private Vector3 _velocity;
    private float _timer;
    private Vector3 _lastPos;

    private void OnEnable()
    {
        
    }

    public override void OnBallTaken()
    {
        base.OnBallTaken();
        // Starts velocity sampling from the new ball's position, so the first frame does not
        // measure a jump.
        _lastPos = player.Ball.transform.position;
    }

    void Update ()
    {
        if (!IsValidDirection())
        {
            player.HideBall();
            return;
        }

        player.ShowBall();


        if (GvrController.State == GvrConnectionState.Connected)
        {
            if (trackRotation)
                pivot.rotation = GvrController.Orientation;
        }

        if (player.HasBall)
        {
            var ball = player.Ball;
            // Smooths the ball's frame-to-frame speed.
            var speed = (ball.transform.position - _lastPos) / Time.deltaTime;
            _lastPos = ball.transform.position;
            // Exponential smoothing with factor 2·dt/(0.25+dt). At 60 fps, dt≈0.0167 gives about
            // 0.125, so each frame moves an eighth of the way toward the newest sample.
            _velocity = Vector3.Lerp(_velocity, speed, Time.deltaTime / (_accTime + Time.deltaTime) * 2);
        }

        if (player.HasBall && !_throwing)
        {
            
            if ( GvrController.TouchDown)
            {
                var ball = player.Ball;
                _throwing = true;
                // Released with zero impulse, then given the smoothed velocity directly.
                player.ThrowBall(Vector3.zero);
                ball.Body.velocity = _velocity;
                OnThrown();
            }
        }

               
    }

    public override void OnThrown()
    {
        base.OnThrown();
        _throwing = false;
    }
    private void OnDrawGizmos()
	{
        // Editor aid: draws the estimated velocity as a red line from the held ball.
        var ball = player.Ball;
        if (ball != null)
        {
            Gizmos.color = Color.red;
            Gizmos.DrawLine(ball.transform.position, ball.transform.position + _velocity);
        }
    }
}

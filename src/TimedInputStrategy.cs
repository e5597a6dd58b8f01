/*
 * Throws by charging: while the player keeps aim on the deck and holds still, _aimingTime builds
 * up after a short delay. Reaching chargingDuration triggers the Throw animation. Turning drains
 * the charge, and the Animator's Throwing value follows the charge squared. _throwing blocks
 * everything from enable, and again after each throw, until the next ball is taken.
 */
using UnityEngine;

public class TimedInputStrategy : BaseInputStrategy
{
    public float chargingDuration = 2f;
    public float delay = 0.5f;

    private Animator _anim;
    private bool _throwing;

    private float _aimingTime;
    private float _aimingDecay;
    private float _delay;
    public float aimTreshold = 0.85f;
    public float animSpeed = 1f;

    private void OnEnable()
    {
        _throwing = true;
        _anim = GetComponent<Animator>();
        _anim.speed = animSpeed;
    }

    public override void OnBallTaken()
    {
        base.OnBallTaken();

        _aimingTime = 0f;
        _delay = delay;
        _throwing = false;
    }

    private Vector3 _lastRotation;
    private float _velocity;

    void Update()
    {
        if (_throwing)
        {
            // Keeps the reference direction current, so the first measured angle after resuming is
            // not a jump.
            _lastRotation = transform.forward;
            return;
        }

        if (!IsValidDirection())
        {
            player.HideBall();
            _delay = delay;
            // Rate that would empty the current charge in delay/2 seconds. While turning it is
            // recomputed each frame, so the charge falls off exponentially with a 0.25 s time
            // constant at the default delay.
            _aimingDecay = _aimingTime / (delay * 0.5f);

            _aimingTime -= _aimingDecay * Time.deltaTime;
            
            return;
        }

        player.ShowBall();

        var angle = Vector3.Angle(_lastRotation, transform.forward);


        // Works out to v' = angle + v·(1 − 5dt). At 60 fps a steady turn of 0.1 degrees per frame
        // settles near 1.2, above aimTreshold 0.85, so charging stops.
        _velocity = Mathf.Lerp(_velocity + angle, angle, 5f * Time.deltaTime);

        if (_velocity > aimTreshold)
        {
            _delay = delay;
            _aimingDecay = _aimingTime / (delay * 0.5f);
            _aimingTime -= _aimingDecay * Time.deltaTime;
        }
        else
        {
            if (_delay <= 0f)
            {
                _aimingTime += Time.deltaTime;
                _delay = 0f;
            }
            else
            {
                // During the delay the last decay rate keeps draining the charge linearly;
                // charging resumes only after delay seconds of stillness.
                _delay -= Time.deltaTime;

                _aimingTime -= _aimingDecay * Time.deltaTime;
            }
        }

        _lastRotation = transform.forward;

        _aimingTime = Mathf.Clamp(_aimingTime, 0f, chargingDuration);

        if (player.HasBall)
        {
            // Squared, so a half charge gives 0.25.
            _anim.SetFloat("Throwing", Mathf.Pow(Mathf.Clamp01(_aimingTime / chargingDuration), 2f));

            if (_aimingTime >= chargingDuration)
            {
                _aimingTime = 0f;
                _throwing = true;
                _anim.SetTrigger("Throw");
            }
        }
    }

   
}

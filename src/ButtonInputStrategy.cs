using UnityEngine;

public class ButtonInputStrategy : BaseInputStrategy
{
    public float animSpeed = 1f;

    private Animator _anim;
    private bool _throwing;

	private void OnEnable()
	{
        _anim = GetComponent<Animator>();
        _anim.speed = animSpeed;
	}

	// Update is called once per frame
	void Update ()
    {
        // The ball is hidden and input ignored while looking away from the deck.
        if (!IsValidDirection())
        {
            player.HideBall();
            return;
        }

        player.ShowBall();

        // если у игрока есть мяч и не идёт анимация броска
        if (player.HasBall && !_throwing)
        {
            // если нажата кнопка
            if (Input.GetAxis("Fire1") > 0.1f)
            {
                _throwing = true;
                // запускаем бросок
                _anim.SetTrigger("Throw");
            }
        }                
    }    

    /// <summary>
    /// Clears the flag so the next ball can be thrown.
    /// </summary>
    public override void OnThrown()
    {
        base.OnThrown();
        _throwing = false;
    }

}

/*
 * Spawns pins into numbered slots. After a throw it waits, counts knocked-down pins, returns pins
 * to the pool and reports the tally. Place and Clean only set request flags; Update runs a state
 * machine (Empty to Ready to Cleaning and back to Empty) that acts on a request only in the
 * matching state. Placement raises ReadyForThrow and the end of cleaning raises ThrowDone, and
 * these events drive BallThrow. After cleaning, a non-null pin entry marks a slot whose pin was
 * still standing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Deck : MonoBehaviour
{
    public Pin pinTemplate;
    public DeckCleaner cleaner;
    public GvrAudioSource hitSound;

    public enum State
	{
        Empty,
        Ready,
        Cleaning        
	}

    private State _state;

    private Transform[] _slots;
    private Pin[] _pins;

    private bool _needPlace;
    private bool _needReset;
    private bool _needCleaning;

    public Pin[] Pins { get { return _pins; } }
    public Arrangement Arrangment { get; private set; }

    private Coroutine _cleaning;
    private bool _hitSoundPlayed;

    public Vector3 GetCenter()
    {
        return _slots[0].transform.position;
    }

	void Start()
    {
        _slots = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            // Children must be named by slot number starting at 1, so child "3" becomes slot index
            // 2; a non-numeric name makes int.Parse throw.
            var num = int.Parse(child.gameObject.name);
            _slots[num - 1] = child;
        }

        _pins = new Pin[_slots.Length];        

        _state = State.Empty;
        _needPlace = false;

        // Gets the _pins array itself, so it sees every later spawn and clearing.
        Arrangment = new Arrangement(_pins);
    }

	private void Update()
	{
        // Example: Place during Cleaning only sets the flag. Once the coroutine clears _cleaning
        // the state turns Empty, and the following frame places pins.
        if (_state == State.Empty)
        {
            if (_needPlace)
            {
                PlaceImpl(_needReset);
                _needPlace = false;
                _needReset = false;
                _state = State.Ready;
            }
        }
        else
        {
            if (_state == State.Ready)
            {
                if (_needCleaning)
                {
                    _cleaning = StartCoroutine(Cleaning());
                    _needCleaning = false;
                    _state = State.Cleaning;
                }
            }
            else
            {
                if (_cleaning == null)
                {
                    _state = State.Empty;
                }
            }
        }
	}

	private void OnEnable()
	{
		Events.Subscribe<StopGame>(OnGameStop);
	}

	private void OnDisable()
	{
		Events.Unsubscribe<StopGame>(OnGameStop);
	}

	private void OnGameStop(StopGame game)
	{
        int count = 0;

        for (int i = 0; i < _pins.Length; i++)
        {
            var pin = _pins[i];
            if (pin != null)
            {
                // Stops the body before it goes back to the pool.
                pin.GetComponent<Rigidbody>().Sleep();
                SimplePool.Release(pin);
                _pins[i] = null;
                count++;
            }
        }

        // Stops a cleaning in progress so it cannot raise ThrowDone after the game has stopped.
        if (_cleaning != null)
        {
            StopCoroutine(_cleaning);
            _cleaning = null;
        }
        
        _state = State.Empty;
        _needPlace = false;
        _needReset = false;
        _needCleaning = false;        

        if (count > 0)
        {
            Debug.Log("Cleaned from Reset");
        }
	}

    public void Clean()
    {
        // Requests outside Ready are dropped, so a ball reaching the deck during placement or
        // cleaning starts no second tally.
        if (_state == State.Ready)
        {
            _needCleaning = true;
        }        
    }

    public void Place(bool fromScratch)
    {
        Debug.Log("Place...");

        _needPlace = true;
        _needReset = fromScratch;
    }

    private void PlaceImpl(bool fromScratch)
    {
        // With no pin remembered nothing would be spawned, so a full rack is forced.
        if (IsEmpty())
        {
            fromScratch = true;
        }

        for (int i = 0; i < _pins.Length; i++)
        {
            var pin = _pins[i];
            // When not starting from scratch, only slots whose pin was still standing get a new
            // upright pin; knocked-down slots stay empty.
            if (fromScratch || pin != null)
            {
                SpawnAt(i);
            }
        }
        
        Debug.Log("Placed!");

        _state = State.Ready;

		// Starts the pending BallThrow, which then raises NewThrow.
		Events.Raise(new ReadyForThrow());

        // Re-arms PlayHitSound so it plays once per placement.
        _hitSoundPlayed = false;
    }

    public bool IsEmpty()
    {
        foreach (var pin in _pins)
        {
            if (pin != null)
            {
                return false;
            }
        }

        return true;
    }

    private void SpawnAt(int index)
    {
        _pins[index] = SimplePool.Create(pinTemplate, _slots[index].position, Quaternion.identity);
        _pins[index].deck = this;
    }

    public void PlayHitSound()
    {
        if (!_hitSoundPlayed)
        {
            hitSound.Play();
            _hitSoundPlayed = true;
        }
    }

    private void OnTriggerEnter(Collider collider)
    {
        Ball ball = collider.GetComponent<Ball>();
        if (ball != null)
        {
            // A ball reaching the deck's trigger ends the throw: the ball is destroyed and a tally
            // is requested.
            Destroy(ball.gameObject);
            Clean();
        }
    }

    IEnumerator Cleaning()
	{
        // Waits 2.3 seconds before reading pin states.
        yield return new WaitForSeconds(1.3f + 1f);
        int hits = 0;
        int missed = 0;        
        for (int i = 0; i < _pins.Length; i++)
        {
            Pin pin = _pins[i];
            if (pin != null)
            {
                // Fallen pins are forgotten. Standing ones also go back to the pool but stay in
                // the array, which tells the next PlaceImpl and GetHits where pins stood.
                if (pin.IsShotdown())
                {
                    hits++;
                    _pins[i] = null;  
                    
                }
                else
                {
                    missed++;
                }

                pin.GetComponent<Rigidbody>().Sleep();
                SimplePool.Release(pin);
            }
        }

        cleaner.Clean();
        Debug.Log("Cleaned from Cleaning");

        // isClean is true when no pin was left standing, including when the deck held no pins;
        // IsSplit returns false.
        Events.Raise(new ThrowDone(hits, GetHits(), missed == 0, IsSplit()));

        yield return new WaitForSeconds(1.0f);

        // Clearing the handle after a further second lets Update move the state to Empty.
        _cleaning = null;
    }

    public bool[] GetHits()
    {
        // true marks a slot still holding a pin, meaning one left standing by the last tally.
        bool[] hits = new bool[_pins.Length];
        for (int i = 0; i < _pins.Length; i++)
        {
            hits[i] = _pins[i] != null;
        }
        return hits;
    }

    private bool IsSplit()
    {
        return false;
    }

}

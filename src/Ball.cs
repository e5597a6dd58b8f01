/*
 * Thrown ball: it caches its Rigidbody and keeps a shadow projector behind it relative to the
 * first directional light found at Start. It plays its contact sound on its first collision only.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public GvrAudioSource contactSound;
    public float dist = 1f;
    private Transform _sun;
    public Transform shadowProjector;

    private bool _played;

    public Rigidbody Body { get; private set; }

    private void Awake()
    {
        Body = GetComponent<Rigidbody>();
    }

    void Start()
    {
        var lights = Light.GetLights(LightType.Directional, 0);
        if (lights.Length > 0)
        {
            _sun = lights[0].transform;
        }
    }

	void Update ()
	{
		if (_sun != null)
		{
			// Placed dist units back along the light's direction and aimed at the ball; with no
			// directional light the projector is left where it is.
			shadowProjector.position = transform.position - _sun.forward * dist;
			shadowProjector.LookAt(transform.position);
		}
	}

    public void Throw(Vector3 impulse)
    {
        var body = GetComponent<Rigidbody>();
        body.isKinematic = false;
        body.AddForce(impulse, ForceMode.Impulse);
        // Detaching with worldPositionStays true leaves the ball where the hand held it.
        transform.SetParent(null, true);        
    }
    
	private void OnCollisionEnter(Collision collision)
	{
		if (!_played)
		{
			contactSound.Play();
			_played = true;
		}
	}

}

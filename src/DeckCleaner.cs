/*
 * Sweeps the rigidbody through the positions list in order at speed units per second, then
 * teleports it back to where it stood at Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeckCleaner : MonoBehaviour
{

    public Deck deck;
    public Vector3[] positions;

    public float speed = 2.0f;

    private Rigidbody _body;
    private Vector3 _startPos;

	void Start()
	{
        _body = GetComponent<Rigidbody>();
        _startPos = transform.position;
	}

    public void Clean()
    {
        StartCoroutine(Cleaning());
    }

    private IEnumerator Cleaning()
	{
        for (int i = 0; i < positions.Length; i++)
        {
            Vector3 targetPos = positions[i];
            // Moves until within 0.1 of each target; at speed 2 and 60 fps each step is about
            // 0.033. An empty list returns straight to the start.
            while (Vector3.Distance(transform.localPosition, targetPos) > 0.1f)
            {
                _body.position = transform.position + speed * (targetPos - transform.localPosition).normalized * Time.deltaTime;
                yield return null;
            }
        }
        
        _body.position = _startPos;
	}
}

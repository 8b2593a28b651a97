/*
 * Slides a platform sideways on a timer. Every eight seconds of real time it reads ausfahrrandom3
 * from the Level object's RandomGenerator, and below 0.5 it pushes. Each frame y is pinned to the
 * start height, and the body stops two seconds after a push.
 */
using UnityEngine;

public class PlatformMover3 : MonoBehaviour {

	public float ausfahrIntervall;
	public float letztesAusfahren;
	private float ausfahrtester;
	public bool linkeplattform = false;

	private float ausfahrbeginnzeit;

	public AudioClip hydraulic;

	private float startingpositionY;




	// Use this for initialization
	void Start () 
	{
		letztesAusfahren = Time.realtimeSinceStartup;
		startingpositionY = transform.position.y;
	}

	// Update is called once per frame
	void Update () 
	{
		if (transform.position.y != startingpositionY)
		{
			transform.position = new Vector2 (transform.position.x, startingpositionY);
		}

		// At 0.4 units per second for two seconds, each push travels roughly 0.8 units.
		if (GetComponent<Rigidbody2D> ().velocity.x != 0 && (Time.realtimeSinceStartup - ausfahrbeginnzeit) > 2)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2 (0, 0);
		}

		if ((Time.realtimeSinceStartup - letztesAusfahren) >= 8)
		{
			ausfahrtester = GameObject.Find("Level").GetComponent<RandomGenerator>().ausfahrrandom3;
			if (ausfahrtester < 0.5)
			{
				ausfahren();
			}
			letztesAusfahren = Time.realtimeSinceStartup;
		}
	}

	void ausfahren ()
	{
		ausfahrbeginnzeit = Time.realtimeSinceStartup;
		GetComponent<AudioSource> ().PlayOneShot (hydraulic, 0.1f);
		// Directions alternate: false pushes right and sets true, so the next push returns left.
		if (linkeplattform == true)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2 (-0.4f, 0);
			linkeplattform = false;
		}
		else if (linkeplattform == false)
		{
			GetComponent<Rigidbody2D>().velocity = new Vector2 (0.4f, 0);
			linkeplattform = true;
		}		
	}
}

/*
 * Every eight seconds of real time, reads ausfahrrandom1 from the Level object's RandomGenerator
 * and, below 0.5, pushes the body sideways at 0.4 units per second in alternating directions,
 * without sound. Two seconds after a push it stops the body and snaps it to a stored spot instead
 * of pinning y.
 */
using UnityEngine;

public class PlatformMoverTest : MonoBehaviour {

	public float ausfahrIntervall;
	public float letztesAusfahren;
	private float ausfahrtester;
	public bool linkeplattform = false;

	private float ausfahrbeginnzeit;

	private Vector3 startvektor;
	private Vector3 endvektor;
	private bool set = false;
	private bool endvektorsetter = false;

	private bool letztesmalnachaussen = true;






	// Use this for initialization
	void Start () 
	{
		letztesAusfahren = Time.realtimeSinceStartup;

		 startvektor = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
	}

	// Update is called once per frame
	void Update () 
	{
		// set stays true between pushes, so this block runs at most once after each push;
		// ausfahren clears it.
		if (set == false) {
			if (GetComponent<Rigidbody2D> ().velocity.x != 0 && (Time.realtimeSinceStartup - ausfahrbeginnzeit) > 2) {
				Debug.Log ("Test");
				// The position reached at the first stop is kept as endvektor for all later stops.
				if (endvektorsetter == false) {
					endvektor = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
					endvektorsetter = true;
				}

				// letztesmalnachaussen starts true, so the first stop snaps to endvektor, the
				// second to startvektor, and so on.
				if (letztesmalnachaussen == true) {
			
					gameObject.transform.position = endvektor;
				}
				if (letztesmalnachaussen == false) {
					
					gameObject.transform.position = startvektor;
				}


				GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 0);

				letztesmalnachaussen = !letztesmalnachaussen;
				set = true;
			}
		}
	
		

		if ((Time.realtimeSinceStartup - letztesAusfahren) >= 8)
		{
			ausfahrtester = GameObject.Find("Level").GetComponent<RandomGenerator>().ausfahrrandom1;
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
		set = false;
	}
}

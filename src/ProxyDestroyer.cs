/*
 * Plays a warning sound, then spawns one Bouncer at its own starting position shortly before its
 * three-second self-destruct.
 */
using UnityEngine;

public class ProxyDestroyer : MonoBehaviour {
	public float spawndelta;
	public GameObject Bouncer;
	public Vector2 bouncerPosition;
	private bool spawned = false;
    public AudioClip itsComingSound;
	// Use this for initialization
	void Start () {
		spawndelta = Time.realtimeSinceStartup;
		Destroy (gameObject, 3);
		bouncerPosition = new Vector2 (gameObject.transform.position.x, gameObject.transform.position.y);
        GetComponent<AudioSource>().PlayOneShot(itsComingSound);
	}
	
	// Update is called once per frame
	void Update () {
		// The 2.99-second threshold lands just before the Destroy at 3 seconds, and the flag keeps
		// the spawn to a single Bouncer.
		if (Time.realtimeSinceStartup - spawndelta > 2.99f && spawned == false) {
			Instantiate (this.Bouncer, bouncerPosition, Quaternion.identity);
			spawned = true;
		}
	}
}

/*
 * Moves a hazard ball that bounces diagonally at a fixed speed for ten seconds and hurts whichever
 * player it strikes. Start picks one of four diagonal directions. Update restores exact ±ballspeed
 * components after physics changes them. Each collision alternates between two bounce sounds and
 * calls the struck player's getHit five times.
 */
using UnityEngine;

public class Bouncer : MonoBehaviour {
    private float randomRichtung;
    private float xRichtung;
    private float yRichtung;
    public float ballspeed;

    public AudioClip bounce1;
    public AudioClip bounce2;
    public int bouncecount;
	
	// Use this for initialization
	void Start () {
        // The lifetime is fixed at 10 seconds, however many bounces occur.
        Destroy(gameObject, 10);
        randomRichtung = Random.value;

        // Random.value lies in 0 to 1 inclusive, so the four quarter ranges cover every value; for
        // example, 0.6 gives direction (1, 1).
        if (randomRichtung <= 0.25) {
            xRichtung = 1;
            yRichtung = -1;
        }
        else if (randomRichtung > 0.25 && randomRichtung <= 0.5) {
            xRichtung = -1;
            yRichtung = 1;
        }
        else if (randomRichtung > 0.5 && randomRichtung <= 0.75) {
            xRichtung = 1;
            yRichtung = 1;
        }
        else if (randomRichtung > 0.75 && randomRichtung <= 1) {
            xRichtung = -1;
            yRichtung = -1;
        }

        GetComponent<Rigidbody2D>().velocity = new Vector2(ballspeed * xRichtung, ballspeed * yRichtung);
	}

    void Update() {
        // The signs give the quadrant, and each axis is reset to exactly ballspeed. With ballspeed
        // 3, (2.4, -3.7) becomes (3, -3). A component of exactly zero matches no branch and is
        // left unchanged.
        if (GetComponent<Rigidbody2D>().velocity.x > 0 && GetComponent<Rigidbody2D>().velocity.y > 0) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(ballspeed, ballspeed);
        }
        else if (GetComponent<Rigidbody2D>().velocity.x < 0 && GetComponent<Rigidbody2D>().velocity.y < 0) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-ballspeed, -ballspeed);
        }
        if (GetComponent<Rigidbody2D>().velocity.x < 0) {
            if (GetComponent<Rigidbody2D>().velocity.y > 0) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(-ballspeed, ballspeed);
            }
        }
        if (GetComponent<Rigidbody2D>().velocity.x > 0) {
            if (GetComponent<Rigidbody2D>().velocity.y < 0) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(ballspeed, -ballspeed);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D other) {
        // Even counts play bounce1 and odd counts play bounce2, so consecutive bounces alternate
        // sounds.
        if (bouncecount % 2 == 0) {
            GetComponent<AudioSource>().PlayOneShot(bounce1);
        }
        if (bouncecount % 2 == 1) {
            GetComponent<AudioSource>().PlayOneShot(bounce2);
        }
        bouncecount++;
        if (other.gameObject.name.Equals("Player1")) {
            // Five getHit calls in a row, so one bouncer hit counts as five ordinary hits such as
            // explosion hits.
            GameObject.Find("Player1").GetComponent<PlayerController>().getHit();
            GameObject.Find("Player1").GetComponent<PlayerController>().getHit();
            GameObject.Find("Player1").GetComponent<PlayerController>().getHit();
            GameObject.Find("Player1").GetComponent<PlayerController>().getHit();
            GameObject.Find("Player1").GetComponent<PlayerController>().getHit();
        }
        if (other.gameObject.name.Equals("Player2")) {
            GameObject.Find("Player2").GetComponent<Player2Controller>().getHit();
            GameObject.Find("Player2").GetComponent<Player2Controller>().getHit();
            GameObject.Find("Player2").GetComponent<Player2Controller>().getHit();
            GameObject.Find("Player2").GetComponent<Player2Controller>().getHit();
            GameObject.Find("Player2").GetComponent<Player2Controller>().getHit();
        }
    }
}

/*
 * Slides a door open and shut on an 11 second real-time cycle and spawns the Monster prefab on
 * every other cycle. oeffnen starts a move by setting a horizontal velocity whose direction flips
 * on each call. While the door moves, Update shakes it up and down, and after 4.5 seconds it snaps
 * the door to its end position and stops it.
 */
using UnityEngine;

public class DoorMover : MonoBehaviour {
    public float oeffnenIntervall;
    public float letztesOeffnen;
    public bool linketuer;
    private float ausfahrbeginnzeit;
    public bool oeffnend;
    private float runterzeit;
    private int resetcounter;
    private float random;
    private bool letztesmalgeoeffnet;
    public bool monsteractive;
    private int oeffnencounter;

    public AudioClip dooropening;

    private bool lastdown = true;
    public GameObject Monster;
	// Use this for initialization
	void Start () {
        // Real time is used throughout, so the cycle keeps its pace even if Time.timeScale
        // changes.
        letztesOeffnen = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
    void Update () {
        if (oeffnend) {
                // Every 0.025 seconds the vertical velocity alternates between 0.7 and -0.7. A
                // small random x nudge is added on the up step and removed on the down step with
                // the same value, and every tenth toggle resets y to 0 so the shake stays centred.
                if (lastdown && Time.realtimeSinceStartup - runterzeit > 0.025f) {
                    random = Random.Range(0.04f, 0f);
                    GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x + random, 0.7f);
                    lastdown = false;
                    runterzeit = Time.realtimeSinceStartup;
                    resetcounter++;
                }
                if (!lastdown && Time.realtimeSinceStartup - runterzeit > 0.025f) {
                    GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x - random, -0.7f);
                    lastdown = true;
                    runterzeit = Time.realtimeSinceStartup;
                    resetcounter++;
                }
                if (resetcounter == 10) {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, 0f, 0);
                    resetcounter = 0;
                }
            }        

        // The endpoints alternate. Starting with linketuer true, the first opening moves at -0.4
        // for 4.5 seconds (about 1.8 units) and snaps to -1.75. The next opening, 11 seconds
        // later, moves at +0.4 and snaps back to 0.
        if (GetComponent<Rigidbody2D>().velocity.x != 0 && Time.realtimeSinceStartup - ausfahrbeginnzeit > 4.5f) {
            if (letztesmalgeoeffnet) {
                gameObject.transform.position = new Vector3(0, 0, 0);
            }
            if (!letztesmalgeoeffnet) {
                if (linketuer) {
                    gameObject.transform.position = new Vector3(1.75f, 0, 0);
                }
                if (!linketuer) {
                    gameObject.transform.position = new Vector3(-1.75f, 0, 0);
                }
            }
            GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            letztesmalgeoeffnet = !letztesmalgeoeffnet;
            
            oeffnend = false;
        }                    

        if (Time.realtimeSinceStartup - letztesOeffnen >= 11f) {
            oeffnen();
            letztesOeffnen = Time.realtimeSinceStartup;
        }
    }

    void oeffnen() {
        // The counter is even on the 1st, 3rd and 5th calls, so a monster appears on every other
        // opening; DangerSpawner reads monsteractive to pause its spawns.
        if (oeffnencounter%2 == 0) {
            Instantiate(Monster);
            monsteractive = true;
        }
        
        ausfahrbeginnzeit = Time.realtimeSinceStartup;
        GetComponent<AudioSource>().PlayOneShot(dooropening);
        oeffnend = true;
        if (linketuer) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-0.4f, 0);
            linketuer = false;
        }
        else if (!linketuer) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(0.4f, 0);
            linketuer = true;
        }
        oeffnencounter++;
    }
}

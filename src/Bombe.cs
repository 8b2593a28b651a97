/*
 * Drives a sticky bomb thrown by Player1. On spawn it takes the thrower's horizontal speed and
 * adds a diagonal launch force, and it flips its gravity and sprite when the thrower faces up.
 * Trigger contacts make it cling to a player, pin it to a static level piece, let it ride a moving
 * platform, or detonate it against a bouncer or another bomb. Update holds a stuck bomb in place,
 * arms it after scharfZeit seconds, forces detonation at 12 seconds and caps vertical speed.
 * explode spawns the ExplosionBoom prefab, destroys the bomb and decrements Player1's bomb
 * counter, at most once per bomb.
 */
using UnityEngine;

public class Bombe : MonoBehaviour {
    /// <summary>
    /// Spawn time from Time.time; Update measures both arming and the 12 second fuse against it.
    /// </summary>
    private float schaffensZeit;
    private float speedVectorX;
    private float speedVectorY;
    private float playerXvel;
    private Vector2 explosionPosition = new Vector2(0f, 0f);
    /// <summary>
    /// Becomes true once the bomb is older than scharfZeit; only an armed bomb detonates on
    /// touching a player.
    /// </summary>
    private bool bombeScharf;
    /// <summary>
    /// Set by the first explode call, so the explosion and the counter decrement happen at most
    /// once per bomb.
    /// </summary>
    private bool exploded;

    /// <summary>
    /// Arming delay in seconds, set on the prefab; with a value above 12 the fuse in Update
    /// detonates the bomb before it ever arms.
    /// </summary>
    public float scharfZeit;
    public GameObject ExplosionBoom;


    //ab hier alles zu Stinky:

    private float stickyX;
    private float stickyY;
    private bool stickyEnabled;
    private bool stickyPlatformEnabled;
    private bool playerstickied;
    private bool platformstickied;
    /// <summary>
    /// Moving platform the bomb rides; Update copies its horizontal velocity each frame.
    /// </summary>
    public GameObject stickiedto;
    /// <summary>
    /// Name of the player the bomb clings to; Update looks that player up by this name every frame.
    /// </summary>
    public string stickiedplayer;
    /// <summary>
    /// True when launched with normal gravity; explode uses it to choose the explosion's rotation.
    /// </summary>
    private bool bombefacingup;

    /// <summary>
    /// Set when riding a moving platform; like playerstickied, it makes OnTriggerEnter2D ignore
    /// every later contact.
    /// </summary>
    public bool stickiedtoothergameobject;

    public Collider2D circleCollider;

    public AudioClip bombsticky;

	// Use this for initialization
	void Start () {
        circleCollider = GetComponent<CircleCollider2D>();

        schaffensZeit = Time.time;
        // A Player1 facing up means inverted gravity: the bomb's gravity scale and vertical scale
        // are negated so it falls toward the ceiling, and the launch force points down instead of
        // up.
        if (GameObject.Find("Player1").GetComponent<PlayerController>().facingUp) {
            bombefacingup = false;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gameObject.GetComponent<Rigidbody2D>().gravityScale * -1;
            Vector3 theScale = transform.localScale;
            theScale.y *= -1;
            transform.localScale = theScale;
            if (GameObject.Find("Player1").GetComponent<PlayerController>().facingRight) {
                playerXvel = GameObject.Find("Player1").GetComponent<PlayerController>().GetComponent<Rigidbody2D>().velocity.x;
                // The bomb inherits the thrower's horizontal velocity with vertical speed zeroed,
                // and then the ±800 diagonal push is added on top, so a running throw carries
                // farther than a standing one.
                GetComponent<Rigidbody2D>().velocity = new Vector2(playerXvel, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(800, -800));
            }
            else if (!GameObject.Find("Player1").GetComponent<PlayerController>().facingRight) {
                playerXvel = GameObject.Find("Player1").GetComponent<PlayerController>().GetComponent<Rigidbody2D>().velocity.x;
                GetComponent<Rigidbody2D>().velocity = new Vector2(playerXvel, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-800, -800));
            }
        }
        else if (!GameObject.Find("Player1").GetComponent<PlayerController>().facingUp) {            
            bombefacingup = true;
            if (GameObject.Find("Player1").GetComponent<PlayerController>().facingRight) {
                playerXvel = GameObject.Find("Player1").GetComponent<PlayerController>().GetComponent<Rigidbody2D>().velocity.x;
                GetComponent<Rigidbody2D>().velocity = new Vector2(playerXvel, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(800, 800));
            }
            else if (!GameObject.Find("Player1").GetComponent<PlayerController>().facingRight) {
                playerXvel = GameObject.Find("Player1").GetComponent<PlayerController>().GetComponent<Rigidbody2D>().velocity.x;
                GetComponent<Rigidbody2D>().velocity = new Vector2(playerXvel, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-800, 800));
            }
        }        
	}

    /// <summary>
    /// Handles contacts while the bomb is free or pinned to a static surface. Once it is stuck to a
    /// player or a moving platform, nothing here runs again. The name checks are tested in order,
    /// and only the first one that matches applies.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if (!playerstickied && !stickiedtoothergameobject) {
            // The sticky sound plays on every handled contact, including the ones that detonate
            // the bomb.
            GetComponent<AudioSource>().PlayOneShot(bombsticky);

            // An object named as a runtime clone of Bouncer sets this bomb off immediately.
            if (other.gameObject.name.Equals("Bouncer(Clone)")) {
                explode();
            }

            else if (other.gameObject.name.Equals("Player1")) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                GetComponent<Rigidbody2D>().gravityScale = 0;
                // Parenting plus zero gravity carry the bomb with the player; Update also copies
                // the player's position each frame.
                gameObject.transform.parent = other.transform;
                playerstickied = true;
                stickiedplayer = other.gameObject.name;
            }
            else if (other.gameObject.name.Equals("Player2")) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                GetComponent<Rigidbody2D>().gravityScale = 0;
                gameObject.transform.parent = other.transform;
                playerstickied = true;
                stickiedplayer = other.gameObject.name;
            }

            //Alle Konstanten hier
            else if (other.gameObject.name.Equals("Level") || other.gameObject.name.Equals("ActivePlatform1") || other.gameObject.name.Equals("ActivePlatform2") || other.gameObject.name.Equals("ActivePlatform3") || other.gameObject.name.Equals("ActivePlatform4")){
                // Level and the four ActivePlatform objects count as fixed: the landing point is
                // stored and re-imposed every frame, so any drift caused by physics is undone.
                stickyX = transform.position.x;
                stickyY = transform.position.y;
                GetComponent<Rigidbody2D>().gravityScale = 0;
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                stickyEnabled = true;               
            }
            //Alle beweglichen Plattformen hier
            else if (other.gameObject.name.Equals("MovingPlatformLeft") || other.gameObject.name.Equals("MovingPlatformRight")) {
                // Only the height is frozen here. Horizontal motion comes from copying the
                // platform's velocity in Update, and the y snap there keeps the bomb level.
                stickiedto = other.gameObject;
                stickiedtoothergameobject = true;
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                stickyY = transform.position.y;
                }
            else if ((other.gameObject.name.Equals("Player1") || other.gameObject.name.Equals("Player2")) && bombeScharf) {
                explode();
            }
            else if ((other.gameObject.name.Equals("Player1") || other.gameObject.name.Equals("Player2")) && !bombeScharf) {
                //nichts passiert da die Bombe nicht scharf ist
            }
            else if (other.gameObject.name.Equals("BombeA_Prefab(Clone)")) {
                // Both bombs detonate; the other bomb's script is Bombe or Bombe2, picked by its
                // clone name.
                other.gameObject.GetComponent<Bombe>().explode();
                explode();
            }
            else if (other.gameObject.name.Equals("BombeA_PrefabP2(Clone)")) {
                other.gameObject.GetComponent<Bombe2>().explode();
                explode();
            }
        }
    }

    void Update() {
        if (stickiedtoothergameobject) {
            // Vertical velocity is forced to zero and the height is snapped to stickyY, so the
            // bomb slides sideways with the platform without falling or lifting off.
            GetComponent<Rigidbody2D>().velocity = new Vector2(stickiedto.GetComponent<Rigidbody2D>().velocity.x, 0);
            if (transform.position.y != stickyY) {
                transform.position = new Vector2(transform.position.x, stickyY);
            }
        }

        if (playerstickied) {
            if (stickiedplayer.Equals("Player1")) {
                // Requires the named player to exist in the scene, since the position is fetched
                // through GameObject.Find each frame.
                transform.position = new Vector2(GameObject.Find("Player1").transform.position.x, GameObject.Find("Player1").transform.position.y);
            }
            else if (stickiedplayer.Equals("Player2")) {
                transform.position = new Vector2(GameObject.Find("Player2").transform.position.x, GameObject.Find("Player2").transform.position.y);
            }
        }

        if (platformstickied) {
        }

        if (stickyEnabled) {
            if(transform.position.x != stickyX || transform.position.y != stickyY) {
                transform.position = new Vector2(stickyX, stickyY);
            }
        }            

        // Both checks use the same age. For example, with scharfZeit 2 the bomb arms once it is
        // more than 2 seconds old and goes off on its own after 12, whether or not it is stuck.
        if (Time.time - schaffensZeit > scharfZeit) {
            bombeScharf = true;
        }
        if (Time.time - schaffensZeit > 12f) {
            explode();
        }

        // Vertical speed is held between -6 and 6 while x is kept, so an upward 9 becomes 6. This
        // works the same in both gravity directions.
        if (gameObject.GetComponent<Rigidbody2D>().velocity.y >= 6f) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, 6f);            
        }
        else if (gameObject.GetComponent<Rigidbody2D>().velocity.y <= -6f) {
            GetComponent<Rigidbody2D>().velocity = new Vector2(gameObject.GetComponent<Rigidbody2D>().velocity.x, -6f);
        }
    }

    public void explode() {
        // Destroy waits for the end of the frame, so a second call in the same frame does nothing.
        if (exploded) {
            return;
        }
        exploded = true;
        // The blast spawns where the bomb is now, so a bomb carried by a player or a platform goes
        // off at its current spot.
        explosionPosition = new Vector2(transform.position.x, transform.position.y);
        // Upright blast for bombs with normal gravity, rotated 180 degrees for bombs thrown by an
        // upside-down player.
        if (bombefacingup) {
            Instantiate(ExplosionBoom, explosionPosition, Quaternion.identity);
        }
        else if (!bombefacingup) {
            Instantiate(ExplosionBoom, explosionPosition, Quaternion.Euler(0, 0, 180f));
        }
        Destroy(gameObject);
        // Runs after Destroy is queued, which still works because destruction is deferred to the
        // end of the frame.
        GameObject.Find("Player1").GetComponent<PlayerController>().bombcounter--;
    }

    /// <summary>
    /// Fires every physics step while overlapping. Because Update keeps a clinging bomb at its
    /// player's position, such a bomb detonates as soon as it arms, without needing a new contact.
    /// </summary>
    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.name.Equals("Player1") || other.gameObject.name.Equals("Player2")) {
            if (bombeScharf) {
                explode();
            }
        }
    }
}

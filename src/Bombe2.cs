/*
 * Runs a sticky bomb thrown by Player2, reading Player2Controller's facing flags and returning its
 * count to bombcounter2. Start launches it from Player2's horizontal speed with an 800-unit
 * diagonal force, and it inverts gravity and sprite when Player2 faces up. Trigger hits attach it
 * to either player, pin it to static level pieces, let it ride a moving platform, or set it off
 * together with a touched bouncer or bomb. Update keeps the attachment, arms the bomb after
 * scharfZeit, detonates it at 12 seconds and limits vertical speed to 6 either way.
 */
using UnityEngine;

public class Bombe2 : MonoBehaviour {
    /// <summary>
    /// Time.time at spawn; the arming delay and the 12 second fuse are both measured from here.
    /// </summary>
    private float schaffensZeit;
    private float speedVectorX;
    private float speedVectorY;
    private float playerXvel;
    private Vector2 explosionPosition = new Vector2(0f, 0f);
    /// <summary>
    /// Turns true once the bomb's age exceeds scharfZeit; player contact detonates only an armed
    /// bomb.
    /// </summary>
    private bool bombeScharf;
    /// <summary>
    /// The first explode call sets this, so later calls return before spawning a second blast or
    /// decrementing bombcounter2 again.
    /// </summary>
    private bool exploded;

    /// <summary>
    /// Prefab-set arming delay in seconds; anything above 12 means the fuse fires first and the
    /// bomb never arms.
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
    /// Platform being ridden; its horizontal velocity is copied onto the bomb in Update.
    /// </summary>
    public GameObject stickiedto;
    /// <summary>
    /// Player name the bomb clings to, used for a GameObject.Find lookup every frame.
    /// </summary>
    public string stickiedplayer;
    /// <summary>
    /// True for normal-gravity launches; it decides whether the explosion spawns upright or turned
    /// 180 degrees.
    /// </summary>
    private bool bombefacingup;

    /// <summary>
    /// Marks a bomb riding a moving platform; together with playerstickied, it stops all further
    /// trigger handling.
    /// </summary>
    public bool stickiedtoothergameobject;

    public Collider2D circleCollider;

    public AudioClip bombsticky;

	// Use this for initialization
	void Start () {
        circleCollider = GetComponent<CircleCollider2D>();

        schaffensZeit = Time.time;
        // If Player2 faces up, gravity scale and vertical scale are negated, so the bomb drops
        // toward the ceiling and is launched downward.
        if (GameObject.Find("Player2").GetComponent<Player2Controller>().facingUpP2) {
            bombefacingup = false;
            gameObject.GetComponent<Rigidbody2D>().gravityScale = gameObject.GetComponent<Rigidbody2D>().gravityScale * -1;
            Vector3 theScale = transform.localScale;
            theScale.y *= -1;
            transform.localScale = theScale;
            if (GameObject.Find("Player2").GetComponent<Player2Controller>().facingRightP2) {
                playerXvel = GameObject.Find("Player2").GetComponent<Player2Controller>().GetComponent<Rigidbody2D>().velocity.x;
                // Horizontal speed is taken from Player2 and vertical speed is cleared before the
                // diagonal force is applied, so the thrower's run adds to the throw.
                GetComponent<Rigidbody2D>().velocity = new Vector2(playerXvel, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(800, -800));
            }
            else if (!GameObject.Find("Player2").GetComponent<Player2Controller>().facingRightP2) {
                playerXvel = GameObject.Find("Player2").GetComponent<Player2Controller>().GetComponent<Rigidbody2D>().velocity.x;
                GetComponent<Rigidbody2D>().velocity = new Vector2(playerXvel, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-800, -800));
            }
        }
        else if (!GameObject.Find("Player2").GetComponent<Player2Controller>().facingUpP2) {            
            bombefacingup = true;
            if (GameObject.Find("Player2").GetComponent<Player2Controller>().facingRightP2) {
                playerXvel = GameObject.Find("Player2").GetComponent<Player2Controller>().GetComponent<Rigidbody2D>().velocity.x;
                GetComponent<Rigidbody2D>().velocity = new Vector2(playerXvel, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(800, 800));
            }
            else if (!GameObject.Find("Player2").GetComponent<Player2Controller>().facingRightP2) {
                playerXvel = GameObject.Find("Player2").GetComponent<Player2Controller>().GetComponent<Rigidbody2D>().velocity.x;
                GetComponent<Rigidbody2D>().velocity = new Vector2(playerXvel, 0);
                GetComponent<Rigidbody2D>().AddForce(new Vector2(-800, 800));
            }
        }        
	}

    /// <summary>
    /// Active only while the bomb is free or pinned to a static surface. The first branch whose
    /// name matches decides the outcome, so the order of the checks matters.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if (!playerstickied && !stickiedtoothergameobject) {
            // Played for every handled contact, even those that end in detonation.
            GetComponent<AudioSource>().PlayOneShot(bombsticky);

            // A runtime clone named Bouncer detonates this bomb at once.
            if (other.gameObject.name.Equals("Bouncer(Clone)")) {
                explode();
            }

            else if (other.gameObject.name.Equals("Player1")) {
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                GetComponent<Rigidbody2D>().gravityScale = 0;
                // The bomb becomes the player's child with gravity off, and Update additionally
                // keeps it at that player's position.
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
                // Contact with Level or any of the four ActivePlatform objects freezes the bomb:
                // the current point is saved and Update snaps back to it whenever physics moves
                // the bomb.
                stickyX = transform.position.x;
                stickyY = transform.position.y;
                GetComponent<Rigidbody2D>().gravityScale = 0;
                GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
                stickyEnabled = true;               
            }
            //Alle beweglichen Plattformen hier
            else if (other.gameObject.name.Equals("MovingPlatformLeft") || other.gameObject.name.Equals("MovingPlatformRight")) {
                // On a moving platform only the y coordinate is stored; the x motion follows the
                // platform through Update.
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
                // Touching another bomb detonates both; the clone name tells whether the other
                // bomb runs Bombe or Bombe2.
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
            // The y velocity is zeroed and the height is re-pinned each frame, so the bomb tracks
            // the platform only horizontally.
            GetComponent<Rigidbody2D>().velocity = new Vector2(stickiedto.GetComponent<Rigidbody2D>().velocity.x, 0);
            if (transform.position.y != stickyY) {
                transform.position = new Vector2(transform.position.x, stickyY);
            }
        }

        if (playerstickied) {
            if (stickiedplayer.Equals("Player1")) {
                // Needs the named player present in the scene, because its position is looked up
                // by name every frame.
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

        // Age-based timing: with scharfZeit 3, the bomb arms once it is more than 3 seconds old,
        // and at more than 12 seconds it explodes wherever it is.
        if (Time.time - schaffensZeit > scharfZeit) {
            bombeScharf = true;
        }
        if (Time.time - schaffensZeit > 12f) {
            explode();
        }

        // Caps vertical speed to ±6 while keeping x; for instance, -8 becomes -6.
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
        // The blast appears at the bomb's present position, following any player or platform it
        // rode.
        explosionPosition = new Vector2(transform.position.x, transform.position.y);
        // An upright blast for normal gravity, and a rotation of 180 degrees for bombs thrown
        // while Player2 was upside down.
        if (bombefacingup) {
            Instantiate(ExplosionBoom, explosionPosition, Quaternion.identity);
        }
        else if (!bombefacingup) {
            Instantiate(ExplosionBoom, explosionPosition, Quaternion.Euler(0, 0, 180f));
        }
        Destroy(gameObject);
        // Decrements Player2's bombcounter2. This works even after Destroy, which only takes
        // effect at frame end.
        GameObject.Find("Player2").GetComponent<Player2Controller>().bombcounter2--;
    }

    /// <summary>
    /// Repeats every physics step during overlap, so a bomb attached to a player goes off the
    /// moment it becomes armed.
    /// </summary>
    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.name.Equals("Player1") || other.gameObject.name.Equals("Player2")) {
            if (bombeScharf) {
                explode();
            }
        }
    }
}

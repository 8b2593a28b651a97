/*
 * Drives Player1 in a two-player gravity-flipping duel. Each frame after a three-second start
 * delay, Update reads horizontal input and the Jump, Fire1 and Fire2 buttons, then sets the
 * Rigidbody2D velocity, animator values and sounds. Jump inverts gravity instead of jumping, and
 * vertical speed is held at a fixed 8 units per second toward the current gravity side. Projectile
 * reads facingRight to pick its direction and calls getHit on contact. When Player2Controller
 * reports isdead, this class spawns the end-screen buttons and result banner once and freezes
 * horizontal motion.
 */
using UnityEngine;
/// <summary>
/// Player controller.
/// </summary>
public class PlayerController : MonoBehaviour
{

    public Animator anim;

    /// <summary>
    /// Read by Projectile at spawn to choose left or right travel, and kept in step with the sign
    /// of localScale.x by Flip.
    /// </summary>
    public bool facingRight;
    public bool facingUp;

    /// <summary>
    /// Horizontal speed chosen from input and written into the Rigidbody2D velocity later in the
    /// same Update.
    /// </summary>
    private float ownVelocity;

    private Transform groundCheck;
    private Transform groundCheck2;
    private bool grounded;
    /// <summary>
    /// Starts true, so no landing sound plays when the player is already grounded on the first
    /// checked frame.
    /// </summary>
    private bool lastgrounded = true;

    public bool isdead;
    public bool wonGame;

    public bool health = true;

	/// <summary>
	/// Real time when the walking sound last started; it may start again 0.25 seconds later.
	/// </summary>
	public float soundFinishedTime;
    public bool gehenSoundFinished = true;

    /// <summary>
    /// Cleared by each gravity flip and set again only when Jump is released, so holding Jump flips
    /// once instead of flipping again on every landing.
    /// </summary>
    private bool keyRelease = true;

    public bool oneShotPlayer;

    /// <summary>
    /// Heat runs from 0 to 1. Each shot adds 0.25, so four quick shots reach 1 and lock firing.
    /// </summary>
    public float weaponoverheat;
    /// <summary>
    /// Frames left in the lockout; it counts frames, not seconds, so its length depends on frame
    /// rate.
    /// </summary>
    private int tiltcounter;
    private bool tiltpause;

    public GameObject ProjectileA_Prefab;

    public int maxBombs;
    /// <summary>
    /// Bombs thrown so far; this class only increments it, so maxBombs caps the total thrown.
    /// </summary>
    public int bombcounter;
    public GameObject BombeA_Prefab;

    public int player1health;

    public GameObject ReplayHovered_Prefab;
    public GameObject ReplayNormal_Prefab;
    public GameObject draw;
    public GameObject P1wins;
    public GameObject P2wins;

    public GameObject ExitButton_Prefab;

    public AudioClip BassyLanding;
    public AudioClip Jump;
    public AudioClip Lazer2;
    public AudioClip GetHit;
    public AudioClip SoundGehen;
    public AudioClip bombthrow;
    private float lastBombTime;
    public AudioClip winSound;

    void Awake()
    {
        // Setting up references.
        groundCheck = transform.Find("groundCheck");
        // Both probes are linecast each frame, and either one touching the Ground layer counts as
        // grounded.
        groundCheck2 = transform.Find("groundCheck2");
    }


    void Start()
    {
        // Setting up references.
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (Time.timeSinceLevelLoad > 3) //Nothing happens during the first three seconds after the level is loaded
        {
            // Get the Input from Gamepad, WASD
            float move = Input.GetAxis("Horizontal");

            // Check if player is grounded
            grounded = Physics2D.Linecast(transform.position, groundCheck.position, 1 << LayerMask.NameToLayer("Ground"))
            || Physics2D.Linecast(transform.position, groundCheck2.position, 1 << LayerMask.NameToLayer("Ground"));


            // Play Landing sound
            if (lastgrounded == false && grounded == true)
            {
                // Plays only on the frame the state changes from airborne to grounded.
                GetComponent<AudioSource>().PlayOneShot(BassyLanding, 0.3f);
            }
            // Set the grounded animation states
            anim.SetBool("Ground", grounded);
            lastgrounded = grounded;

            // Smooth Sound mechanics //
            if (Time.realtimeSinceStartup > soundFinishedTime + 0.25f)
            {
                gehenSoundFinished = true;
            }

            // Full right input of 1 gives 7 - 1/2 = 6.5, and input just above 0.3 gives about 7 -
            // 1/1.3 ≈ 6.23, so speed stays between about 6.23 and 6.5; the left branch mirrors
            // this.
            if (move > 0.3 && !isdead && !wonGame)
            {
                // right
                ownVelocity = 7.0f - (1 / (move + 1.0f));

                anim.SetFloat("Speed", Mathf.Abs(move));

                if (grounded == true && gehenSoundFinished == true && !wonGame)
                {
                    GetComponent<AudioSource>().PlayOneShot(SoundGehen, 0.4f);
                    soundFinishedTime = Time.realtimeSinceStartup;
                    gehenSoundFinished = false;
                }
            }
            else if (move < (-0.3) && !isdead && !wonGame)
            {
                // left

                ownVelocity = -7.0f + (1 / ((-move) + 1.0f));


                anim.SetFloat("Speed", Mathf.Abs(move));

                if (grounded == true && gehenSoundFinished == true)
                {
                    GetComponent<AudioSource>().PlayOneShot(SoundGehen, 0.4f);
                    soundFinishedTime = Time.realtimeSinceStartup;
                    gehenSoundFinished = false;
                }
            }

            else if (move <= 0.3 && move >= (-0.3) && !isdead && !wonGame)
            {
                // Inputs within ±0.3 form a dead zone that stops horizontal motion, although the
                // facing flip below already reacts beyond ±0.05.
                ownVelocity = 0f;


                anim.SetFloat("Speed", Mathf.Abs(move));
            }

            //If the input is moving the player right and the player is facing left...
            if (move > 0.05 && !facingRight && !isdead && !wonGame)
                // ... flip the player.
                Flip();

            // Otherwise if the input is moving the player left and the player is facing right...
            else if (move < -0.05 && facingRight && !isdead && !wonGame)
                // ... flip the player.
                Flip();

            if (Input.GetButtonUp("Jump"))
            {
                keyRelease = true;
            }
			
            // Ground contact is required, so the player cannot flip again in mid-flight.
            if (Input.GetButton("Jump") && grounded == true && keyRelease && !isdead && !wonGame)
            {
                FlipY();
                // Negating gravityScale reverses which way the body falls; FlipY mirrors the
                // sprite and ground probes to match.
                gameObject.GetComponent<Rigidbody2D>().gravityScale = gameObject.GetComponent<Rigidbody2D>().gravityScale * (-1.0f);
                GetComponent<AudioSource>().PlayOneShot(Jump, 0.2f);
                keyRelease = false;
            }


            // The sign of gravityScale picks the vertical speed: positive gives -8 (downward) and
            // negative gives +8 (upward), overriding whatever the physics step produced.
            if (gameObject.GetComponent<Rigidbody2D>().gravityScale > 0.0f && !isdead && !wonGame)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(ownVelocity, -8.0f);
            }
            else if (gameObject.GetComponent<Rigidbody2D>().gravityScale < 0.0f && !isdead && !wonGame)
            {
                GetComponent<Rigidbody2D>().velocity = new Vector2(ownVelocity, 8.0f);
            }

            // The spawn point is offset by a fraction of localScale, so when Flip or FlipY negates
            // the scale, the point moves to the mirrored side.
            Vector2 weaponstarter = new Vector2(transform.position.x - transform.localScale.x / 2.5f, transform.position.y + transform.localScale.y / 8.5f);

            if (Input.GetButtonDown("Fire1") && weaponoverheat < 1.0f && tiltpause == false && !isdead && !wonGame)
            {
                Instantiate(ProjectileA_Prefab, weaponstarter, Quaternion.identity);
                GetComponent<AudioSource>().PlayOneShot(Lazer2, 0.25f);
                weaponoverheat += 0.25f;

                if (weaponoverheat >= 1.0f && tiltpause == false)
                {
                    weaponoverheat = 1.0f;
                    tiltpause = true;
                    // The lockout lasts 50 frames, after which heat still has to fall from 1 at
                    // 0.01 per frame.
                    tiltcounter = 50;
                }
            }
            if (tiltpause == true)
            {
                tiltcounter = tiltcounter - 1;

                if (tiltcounter <= 0)
                {
                    tiltpause = false;
                }
            }

            if (weaponoverheat > 0.0f && tiltpause == false)
            {
                // Cooling runs only outside the lockout. A step may take heat slightly below zero,
                // which the next frame's branch resets to 0.
                weaponoverheat -= 0.01f;
            }
            else if (weaponoverheat < 0.0f)
            {
                weaponoverheat = 0.0f;
            }

            // A bomb throw needs a free bomb, one real second since the last throw, and
            // Bombplanter1's BombAllower to allow it.
            if ((Input.GetButtonDown("Fire2") && bombcounter < maxBombs) && ((Time.realtimeSinceStartup - lastBombTime) >= 1.0f)
            && !isdead && !wonGame && GameObject.Find("Bombplanter1").GetComponent<BombAllower>().bombAllowed == true)
            {
                Instantiate(BombeA_Prefab, weaponstarter, Quaternion.identity);
                lastBombTime = Time.realtimeSinceStartup;
                GetComponent<AudioSource>().PlayOneShot(bombthrow, 9f);
                bombcounter += 1;

            }

            // oneShotPlayer makes the end screen spawn only once, on the first frame Player2 is
            // seen dead, and not at all when Player2 has already shown it for a draw.
            if (GameObject.Find("Player2").GetComponent<Player2Controller>().isdead == true && oneShotPlayer == false && GameObject.Find("Player2").GetComponent<Player2Controller>().oneShotPlayer == false)
            {
                oneShotPlayer = true;
                anim.SetBool("IsDead", oneShotPlayer);
                wonGame = true;
                GetComponent<AudioSource>().PlayOneShot(winSound);
                Instantiate(ReplayNormal_Prefab);
                Instantiate(ReplayHovered_Prefab);
                Instantiate(ExitButton_Prefab);
                // Player2 is known to be dead here, so a draw is shown if Player1 is dead as well.
                if (GameObject.Find("Player1").GetComponent<PlayerController>().isdead == true && GameObject.Find("Player2").GetComponent<Player2Controller>().isdead == true)
                {
                    Instantiate(draw);
                }
                else if (GameObject.Find("Player1").GetComponent<PlayerController>().isdead == true)
                {
                    Instantiate(P2wins);
                }
                else if (GameObject.Find("Player2").GetComponent<Player2Controller>().isdead == true)
                {
                    Instantiate(P1wins);
                }
            }

            if (isdead || wonGame)
			{
				// Only horizontal motion is zeroed. The vertical component is left to gravity
				// because the fixed ±8 override above is skipped once dead or won.
				GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, gameObject.GetComponent<Rigidbody2D>().velocity.y);
			}
        }
    }

    /// <summary>
    /// Called by projectiles on contact, and ignored after a win. Each hit removes one health; at
    /// zero or below, the animator's Health value is set and isdead blocks further input handling
    /// in Update.
    /// </summary>
    public void getHit()
    {
        if (!(wonGame))
        {
            GetComponent<AudioSource>().PlayOneShot(GetHit, 0.3f);
            player1health -= 1;

            if (player1health <= 0)
            {
                anim.SetFloat("Health", player1health);
                isdead = true;

                GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, gameObject.GetComponent<Rigidbody2D>().velocity.y);
            }
        }
    }
    void Flip()
    {
        // Switch the way the player is labelled as facing.
        facingRight = !facingRight;

        // Multiply the player's x local scale by -1.
        Vector3 theScale = transform.localScale;
        // Negating x mirrors the sprite together with its child transforms, such as the ground
        // probes.
        theScale.x *= -1;
        transform.localScale = theScale;

    }

    void FlipY()
    {
        // Switch the way the player is labelled as facing.
        facingUp = !facingUp;

        // Multiply the player's y local scale by -1.
        Vector3 theScale = transform.localScale;
        // Negating y moves the ground probes to the other side of the body, so the grounded check
        // follows the new gravity direction.
        theScale.y *= -1;
        transform.localScale = theScale;

    }

}

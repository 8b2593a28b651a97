/*
 * Drives the second player once the level has run three seconds. It reads the HorizontalP2 axis
 * and the w, v and b keys, and sets a velocity whose vertical sign follows the gravity scale. It
 * also fires lasers under an overheat meter and drops bombs. It watches Player1's death to spawn
 * the end-screen buttons and result, and the public getHit lowers player2health, which the health
 * bar reads with facingRightP2.
 */
using UnityEngine;

public class Player2Controller : MonoBehaviour
{    
	public Animator anim;
	public bool facingRightP2;
	public bool facingUpP2;
	private float ownVelocity;
	private Transform groundCheck;
	private Transform groundCheck2;
	private bool grounded;

	public bool isdead;
	public bool health = true;

	private bool lastgrounded = true;

	public bool oneShotPlayer;

	public GameObject ProjectileA_PrefabP2;
	public GameObject BombeA_Prefab;
	public int maxBombs;
	public int bombcounter2;


	public AudioClip BassyLanding;
	public AudioClip Jump;
	public AudioClip Lazer2;
	public AudioClip GetHit;
	public AudioClip SoundGehen;
	public float soundFinishedTime;
	public AudioClip bombthrow;
	public bool gehenSoundFinished = true;

	public float weaponoverheat;
	private int tiltcounter;
	private bool tiltpause = false;
    
	private float lastBombTime = 0;
	private bool keyRelease = true;

	public AudioClip winSound;
	public GameObject draw;
	public GameObject P1wins;
	public GameObject P2wins;
	public GameObject ReplayHovered_Prefab;
	public GameObject ReplayNormal_Prefab;
	public bool wonGame;
	public GameObject ExitButton_Prefab;
	public int player2health;



	void Awake()
	{
		groundCheck = transform.Find ("groundCheck");
		groundCheck2 = transform.Find ("groundCheck2");
	}

	void Start ()
	{
		anim = GetComponent<Animator> ();
	}

	void Update ()
	{
		// Nothing runs during the first three seconds after the level loads, including input and
		// the velocity override.
		if (Time.timeSinceLevelLoad > 3) 
		{
			// tippen nach links oder rechts
			float moveP2 = Input.GetAxis("HorizontalP2");


			//ground prüfung
			grounded = Physics2D.Linecast (transform.position, groundCheck.position, 1 << LayerMask.NameToLayer ("Ground")) || 
				Physics2D.Linecast (transform.position, groundCheck2.position, 1 << LayerMask.NameToLayer ("Ground"));
			// grounded is true when either line from the body to a child check point hits the
			// Ground layer, selected by the mask 1 << layer index.
			anim.SetBool ("Ground", grounded);

			if (lastgrounded == false && grounded == true) //wird bei nur einem ausgelöst (1x pro landung)
			{
				GetComponent<AudioSource> ().PlayOneShot (BassyLanding, 0.3f);
			}

			lastgrounded = grounded;


			// The walking sound may replay 0.25 seconds after it last started; soundFinishedTime
			// is its start time, not the clip's end.
			if (Time.realtimeSinceStartup > soundFinishedTime + 0.25f)
			{
				gehenSoundFinished = true;
			}

			//Bewegungsgeschwindigkeit für links / rechts
			if (moveP2 > 0.3  && !isdead && !wonGame) 
			{
				// Speed grows with deflection: 0.31 gives 7 - 1/1.31 ≈ 6.24, and full deflection 1
				// gives 7 - 1/2 = 6.5.
				ownVelocity = 7f - 1f / (moveP2 + 1);
				anim.SetFloat ("Speed", Mathf.Abs(moveP2));
				if (grounded == true && gehenSoundFinished == true) //kann dadurch nur bei jeweils einem Tippen ausgelöst werden
				{
					GetComponent<AudioSource> ().PlayOneShot (SoundGehen, 0.4f);
					soundFinishedTime = Time.realtimeSinceStartup;
					gehenSoundFinished = false;
				}
			}

			else if (moveP2 < -0.3 && !isdead && !wonGame) 
			{
				ownVelocity = -7f + 1f / (-moveP2 + 1);
				anim.SetFloat ("Speed", Mathf.Abs(moveP2));
				if (grounded == true && gehenSoundFinished == true)
				{
					GetComponent<AudioSource> ().PlayOneShot (SoundGehen, 0.4f);
					soundFinishedTime = Time.realtimeSinceStartup;
					gehenSoundFinished = false;
				}
			}

			else if (moveP2 <= 0.3 && moveP2 >= -0.3 && !isdead && !wonGame) 
			{
				// Inside the ±0.3 dead zone horizontal speed is zero; when dead or won,
				// ownVelocity is no longer applied.
				ownVelocity = 0;
				anim.SetFloat ("Speed", Mathf.Abs(moveP2));
			}
		
			//flip vertically
			if (moveP2 > 0.05 && !facingRightP2 && !isdead && !wonGame) 
			{
				// Facing uses a smaller ±0.05 threshold than movement, so a light touch turns the
				// sprite without moving it.
				Flip ();
			}
			else if (moveP2 < -0.05 && facingRightP2 && !isdead && !wonGame) 
			{
				Flip ();
			}


			//flip horizontally
			//button release
			if (Input.GetKeyUp("w") && !isdead && !wonGame)
			{
				// keyRelease lets each w press flip gravity only once; holding w does nothing more
				// until the key is released.
				keyRelease = true;
			}
				

			//anti-gegenkraft xtraschub
			if (gameObject.GetComponent<Rigidbody2D>().velocity.x >= 0)
			{
				if (gameObject.GetComponent<Rigidbody2D>().velocity.x < 0.05 && !isdead && !wonGame)
				{
					gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, gameObject.GetComponent<Rigidbody2D>().velocity.y); 
				}
			}

			// tippen nach oben
			if (Input.GetKey("w") && grounded == true && keyRelease && !isdead && !wonGame) 
			{
				// A jump flips the sprite vertically and inverts gravityScale, sending the player
				// toward the opposite surface; it needs ground contact and a released w.
				FlipY();
				gameObject.GetComponent<Rigidbody2D>().gravityScale *= -1;   
				GetComponent<AudioSource> ().PlayOneShot (Jump, 0.1f);
				keyRelease = false;
			}

			//gravitation testing
			if (gameObject.GetComponent<Rigidbody2D>().gravityScale > 0 && !isdead && !wonGame)
			{
				// Vertical speed is overwritten each frame with a constant 8 toward the current
				// gravity, so gravityScale only chooses the sign.
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (ownVelocity, -8f); 
			} 
			else if (gameObject.GetComponent<Rigidbody2D>().gravityScale < 0 && !isdead && !wonGame)
			{
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (ownVelocity, 8f); 
			}
	            
			//Weaponpreparations:
			Vector2 weaponstarter = new Vector2 ((transform.position.x - (transform.localScale.x / 2.5f)), (transform.position.y + (transform.localScale.y / 8.5f)));
        
			//Laser Prefabinstantiating etc.
			if (Input.GetKeyDown ("v") && weaponoverheat < 1 && tiltpause == false && !isdead && !wonGame) //vergleich mit float geht, der wird sehr sehr nah am wert von 1 sein, deshalb wird einfach halt getestet ob er größer gleich 1 ist
			{
				// weaponstarter shifts by x scale / 2.5, and Flip negates that scale, so the spawn
				// side follows facing: x scale 1 gives x - 0.4, -1 gives x + 0.4.
				Instantiate(ProjectileA_PrefabP2, weaponstarter, Quaternion.identity);
				GetComponent<AudioSource> ().PlayOneShot (Lazer2, 0.25f);
				// Each shot adds 0.25, so four quick shots from zero reach 1, clamp there and lock
				// firing for 50 frames.
				weaponoverheat += 0.25f;
				if (weaponoverheat >= 1 && tiltpause == false)
				{
					weaponoverheat = 1;
					tiltpause = true;
					tiltcounter = 50;                 
				}
			}

			if (tiltpause == true)
			{
				tiltcounter -= 1;
				if (tiltcounter <= 0)
				{
					tiltpause = false;
				}
			}


			if (weaponoverheat > 0 && tiltpause == false)
			{
				// Outside the lock the meter drains 0.01 per frame, about 100 frames from full; a
				// dip just below zero is clamped on the next frame.
				weaponoverheat -= 0.01f;
			}
			else if (weaponoverheat < 0)
			{
				weaponoverheat = 0;
			}

			// A bomb needs bombcounter2 below maxBombs, one second since the last throw, and
			// bombAllowed on Bombplanter2's BombAllower2; this class only ever increments the
			// counter.
			if (Input.GetKeyDown ("b") && bombcounter2 < maxBombs && (Time.realtimeSinceStartup - lastBombTime) >= 1 && !isdead && !wonGame && GameObject.Find("Bombplanter2").GetComponent<BombAllower2>().bombAllowed == true)
			{
				Instantiate(BombeA_Prefab, weaponstarter, Quaternion.identity);
				lastBombTime = Time.realtimeSinceStartup;
				GetComponent<AudioSource> ().PlayOneShot (bombthrow, 9);
				bombcounter2++;
			}

			//////////////////////////end of game //////////////////////////
			// When both die at once, the end screen comes only from the controller that sees it first.
			if (GameObject.Find ("Player1").GetComponent<PlayerController> ().isdead && oneShotPlayer == false && GameObject.Find ("Player1").GetComponent<PlayerController> ().oneShotPlayer == false)
			{
				// oneShotPlayer stops this block from repeating, and the check on Player1's flag
				// skips it if that controller already raised the end screen.
				oneShotPlayer = true;
				anim.SetBool ("IsDead", oneShotPlayer);
				wonGame = true;

				GetComponent<AudioSource> ().PlayOneShot (winSound);
				//Block OwnInputs

				Instantiate(ReplayNormal_Prefab);
				Instantiate(ReplayHovered_Prefab);
				Instantiate (ExitButton_Prefab);

				if (GameObject.Find ("Player1").GetComponent<PlayerController> ().isdead && GameObject.Find ("Player2").GetComponent<Player2Controller> ().isdead)
				{
					Instantiate (draw);
				}
				else if (GameObject.Find ("Player1").GetComponent<PlayerController> ().isdead)
				{
					Instantiate (P2wins); 
				}
				else if (GameObject.Find ("Player2").GetComponent<Player2Controller> ().isdead)
				{
					Instantiate (P1wins);
				}
			}

			//Kein Schub nach dem Tod
			if (isdead == true || wonGame == true)
			{
				gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, gameObject.GetComponent<Rigidbody2D>().velocity.y); 
			}


		}
	}
    
	public void getHit ()
	{
		if (wonGame == false)
		{
			GetComponent<AudioSource>().PlayOneShot(GetHit, 0.3f);
			// Each hit removes one point; hits after a win are ignored.
			player2health--; 

			if (player2health <= 0)
			{
				anim.SetFloat("Health", player2health);
				isdead = true; 
				gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2 (0, gameObject.GetComponent<Rigidbody2D>().velocity.y); 
			}
		}
	}

	void Flip ()
	{
		// facingRightP2 tracks the negated x scale for the flip checks above and for the health
		// bar.
		facingRightP2 = !facingRightP2;
		Vector3 theScale = transform.localScale;
		theScale.x *= -1; 
		transform.localScale = theScale;
	} 

	void FlipY ()
	{
		facingUpP2 = !facingUpP2;
		Vector3 theScale = transform.localScale;
		theScale.y *= -1; 
		transform.localScale = theScale;
	} 
}

/*
 * Each frame, copies Player1's health into this object's Animator and flips the bar's horizontal
 * scale whenever Player1's facing changes.
 */
using UnityEngine;

public class HealthP1 : MonoBehaviour
{
	private Animator anim;
	private int player1Health;
	private bool turned;

	void Start ()
	{
		anim = GetComponent<Animator> ();
	}

	void Update ()
	{
		player1Health = GameObject.Find ("Player1").GetComponent<PlayerController> ().player1health;
		anim.SetInteger("Health", player1Health);

		//flip Healthbar vertically to adjust Rotation of Player
		if (GameObject.Find ("Player1").GetComponent<PlayerController> ().facingRight && !turned)
		{
			// turned records whether the x scale is currently negated, so the scale flips once per
			// facing change instead of every frame.
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
			turned = true;
		}
		else if(!GameObject.Find ("Player1").GetComponent<PlayerController> ().facingRight && turned)
		{
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
			turned = false;
		}
	}
}

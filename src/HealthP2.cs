/*
 * Each frame, copies Player2's health into this object's Animator and flips the bar's horizontal
 * scale whenever Player2's facing changes.
 */
using UnityEngine;

public class HealthP2 : MonoBehaviour
{
	private Animator anim;
	private int player2Health;
	private bool turned;

	void Start ()
	{
		anim = GetComponent<Animator> ();
	}

	void Update ()
	{
		player2Health = GameObject.Find ("Player2").GetComponent<Player2Controller> ().player2health;
		anim.SetInteger("Health", player2Health);

		//flip Healthbar vertically to adjust Rotation of Player
		if (GameObject.Find ("Player2").GetComponent<Player2Controller> ().facingRightP2 && !turned)
		{
			// turned records whether the x scale is currently negated, so the scale flips once per
			// facing change instead of every frame.
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
			turned = true;
		}
		else if(!GameObject.Find ("Player2").GetComponent<Player2Controller> ().facingRightP2 && turned)
		{
			Vector3 theScale = transform.localScale;
			theScale.x *= -1;
			transform.localScale = theScale;
			turned = false;
		}
	}
}

/*
 * Acts as a clickable menu button: hovering hides its renderer and plays a sound, and clicking
 * plays the start sound, silences the Main Camera's audio, then loads the game scene two seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class GameMenu : MonoBehaviour {

	public AudioClip hoversound;
	public AudioClip startsound;
	public bool spacestationmover = false;

	void OnMouseEnter ()
	{
		GetComponent<AudioSource> ().PlayOneShot (hoversound);
		GetComponent<Renderer> ().enabled = false;
	}
	void OnMouseExit ()
	{
		GetComponent<Renderer> ().enabled = true;
	}
	void OnMouseDown ()
	{
		// The second argument plays the clip at twice the source's volume.
		GetComponent<AudioSource> ().PlayOneShot (startsound, 2);
		Debug.Log ("test");
		StartCoroutine (LoadLevel (2f));


	}

	IEnumerator LoadLevel(float waitTime)
	{
		spacestationmover = true;
		GameObject.Find ("Main Camera").GetComponent<AudioSource> ().volume = 0;
		yield
		return new WaitForSeconds (waitTime);

		Application.LoadLevel ("Scene1_ProjektA_GravityFighter");
	}
}

/*
 * One state of a mute toggle. On start it spawns its hover companion and hides its own renderer
 * while hovered. A left click spawns the MuteOff prefab, then destroys the companion and its own
 * object.
 */
using UnityEngine;

public class Mute : MonoBehaviour {

	public bool muteOn = true;
	public GameObject MuteOff_prefab;
	public GameObject MuteOnHover_prefab;
	public GameObject cloneMuteOnHover;


	// Use this for initialization
	void Start () {
		cloneMuteOnHover = Instantiate (MuteOnHover_prefab);
	}
	
	void OnMouseEnter ()
	{
		GetComponent<Renderer> ().enabled = false;
	}

	void OnMouseExit ()
	{
		if (muteOn == true)
		{
			GetComponent<Renderer> ().enabled = true;
		}
	}

	void OnMouseDown ()
	{
		if (Input.GetMouseButtonDown(0) && muteOn == true)
		{
			muteOn = false;
			GetComponent<Renderer> ().enabled = false;
			Destroy (cloneMuteOnHover);
			Instantiate (MuteOff_prefab);
			Destroy(gameObject);
		}

		else if (Input.GetMouseButtonDown(0) && muteOn == false)
		{
			GetComponent<Renderer> ().enabled = true;
			muteOn = true;
		}
	}
}

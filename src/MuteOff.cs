/*
 * The other state of the mute toggle. In Awake it spawns its hover companion and hides while
 * hovered. A left click spawns the MuteOn prefab, then destroys both the companion and its own
 * object.
 */
using UnityEngine;

public class MuteOff : MonoBehaviour {

	public GameObject MuteOn_prefab;
	public GameObject MuteOffHover_prefab;
	public GameObject cloneMuteOffHover;
	public bool muteOn = true;

	void Awake ()
	{
		cloneMuteOffHover = Instantiate (MuteOffHover_prefab);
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
			Instantiate (MuteOn_prefab);
			Destroy (cloneMuteOffHover);
			Destroy(gameObject);
		}

		else if (Input.GetMouseButtonDown(0) && muteOn == false)
		{
			GetComponent<Renderer> ().enabled = true;
			muteOn = true;
		}
	}
}

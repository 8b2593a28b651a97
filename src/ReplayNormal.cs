/*
 * Acts as a replay button: it creates its hovered counterpart on Awake and hides its own renderer
 * while hovered. A left click, Return or Fire2 reloads the game scene.
 */
using UnityEngine;

public class ReplayNormal : MonoBehaviour
{
     
    public GameObject ReplayHovered_Prefab;
    public GameObject ReplayBackground;

    public AudioClip hoversound;
    void Awake()
    {

        Instantiate(ReplayHovered_Prefab);
    }

    void OnMouseEnter()
    {
        GetComponent<AudioSource>().PlayOneShot(hoversound);

        GetComponent<Renderer>().enabled = false;

    }

    void OnMouseExit()
    {
        GetComponent<Renderer>().enabled = true;
    }


    void OnMouseDown()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("Scene1_ProjektA_GravityFighter");
        }
    }

	//Updating the input for the gamepad or Player 2's keyboard to press a button
    void Update () {
		// Return is polled with GetKey rather than GetKeyDown, so holding it also triggers the
		// reload.
		if (Input.GetKey (KeyCode.Return) || Input.GetKey ("return") || Input.GetButtonDown("Fire2")) {
			Application.LoadLevel("Scene1_ProjektA_GravityFighter");
		}
	}

	
	
		
}

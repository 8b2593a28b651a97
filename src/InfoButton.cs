/*
 * Menu button that hides its sprite with a hover sound and loads the ControlScreen scene on click
 * or while Escape is held.
 */
using UnityEngine;

public class InfoButton : MonoBehaviour {

    //Variablen
    public AudioClip hoversound;
    public AudioClip startsound;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey("escape"))
            Application.LoadLevel("ControlScreen");
	}

    void OnMouseEnter()
    {

        // The second argument scales the hover clip's volume by 50.
        GetComponent<AudioSource>().PlayOneShot(hoversound,50);
        GetComponent<Renderer>().enabled = false;
    }

    void OnMouseExit()
    {
        GetComponent<Renderer>().enabled = true;

    }

    void OnMouseDown()
    {
        GetComponent<AudioSource>().PlayOneShot(startsound, 10);
        Application.LoadLevel("ControlScreen");
    }

}

/*
 * Menu button that hides its sprite and plays a sound on hover, and quits the application on click
 * after a 2.5 second delay, or at once on Escape.
 */
using UnityEngine;
using System.Collections;

public class ExitButton : MonoBehaviour {

    //Variablen
    public AudioClip hoversound;
    public AudioClip startsound;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey("escape"))
            //Spiel beenden
            Application.Quit();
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
        GetComponent<AudioSource>().PlayOneShot(startsound,10);
        StartCoroutine(ExitRoutine(2.5f));
    }

    IEnumerator ExitRoutine(float waitTime)
    {

        // Silences the main camera's audio so the start sound plays alone during the wait.
        GameObject.Find("Main Camera").GetComponent<AudioSource>().volume = 0;

        yield return new WaitForSeconds(waitTime);
        Application.Quit();
    }

}

using UnityEngine;

/// <summary>
/// Score-screen button that goes back to the menu.
/// </summary>
public class ExitButtonScoreScreen : MonoBehaviour {

    //Variablen
    public AudioClip hoversound;
    public AudioClip startsound;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKey("escape"))
            //zurück ins Menü
            Application.LoadLevel("Game_Menu");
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
        GetComponent<AudioSource>().PlayOneShot(startsound, 10);
        // The scene loads right away, so the click sound may be cut off.
        Application.LoadLevel("Game_Menu");

    }


}

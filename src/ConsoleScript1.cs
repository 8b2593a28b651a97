using UnityEngine;

/// <summary>
/// Floor console that toggles on each player entry.
/// </summary>
public class ConsoleScript1 : MonoBehaviour {

    //Variablen
    public bool active = false;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Each entry toggles the state, so two players stepping on it cancel each other out.
    /// </summary>
    public void OnTriggerEnter2D(Collider2D other)
    {
        //active wird zum booleanschen Gegenteil, wenn der Spieler auf die Konsole tritt
        if(other.gameObject.name== "Player1" || other.gameObject.name== "Player2")
        {
            active = !(active);
        }
    }

}

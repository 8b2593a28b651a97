using UnityEngine;

/// <summary>
/// Same rule as BombAllower, for the second player's planter.
/// </summary>
public class BombAllower2 : MonoBehaviour {

    public bool bombAllowed = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// Blocks placement while an object named "Level" is inside the trigger.
    /// </summary>
    public void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == "Level")
        {
            bombAllowed = false;
        }
    }

    public void OnTriggerExit2D(Collider2D other)
    {
        if (other.name== "Level")
        {
            bombAllowed = true;
        }
    }
}

using UnityEngine;

/// <summary>
/// Marks whether a bomb may go on the block next to this trigger.
/// </summary>
public class BombAllower : MonoBehaviour {

    //Variablen
    public bool bombAllowed = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Reset on every stay frame, so the flag stays false while the trigger overlaps an object
    /// named "Level".
    /// </summary>
    public void OnTriggerStay2D(Collider2D other)
    {
        //bombAllowed wird false wenn der Name des ZKollisionsObjektes "Level" ist. Dadurch kann auf den anliegende Block keine Bombe gesetzt werden
        if (other.name == "Level")
        {
            bombAllowed = false;
        }
    }

    /// <summary>
    /// Leaving any one "Level" collider sets the flag to true, even if another is still
    /// overlapping.
    /// </summary>
    public void OnTriggerExit2D(Collider2D other)
    {

        //bombAllowed wird true wenn der Name des ZKollisionsObjektes nicht mehr "Level" ist. Es kann nun eine Bombe auf den anliegenden Block gelegt werden
        if (other.name == "Level")
        {
            bombAllowed = true;
        }
    }
}

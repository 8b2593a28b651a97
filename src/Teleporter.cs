using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Teleporter : MonoBehaviour {
	//Stores the updating of the position as it is supposed to be influenced by the level-editor
	public float newX;
	public float newY;

	public Vector2 speedVektor;
	public float speedVectorX;
	public float speedVectorY;


	//Helping list because the player would otherwise jump back and forth between teleporters; it is shared by all teleporters
	public static List<GameObject> justTeleported = new List<GameObject>();

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    // Updates the teleport scripts. If a player hits the teleporter the updated position will be changed to the new position, other objects are moved as well
	void OnTriggerEnter2D(Collider2D other)
    {

		
		// Enemy shots and the bomb planters are never moved.
		if (other.gameObject.name != "MonsterProjektil(Clone)" && other.gameObject.name != "Bombplanter1" && other.gameObject.name != "Bombplanter2") {
			if (other.gameObject.tag.Equals ("Player1") || other.gameObject.tag.Equals ("Player2")) {
				// The lockout is per player and holds at every teleporter.
				if (!justTeleported.Contains (other.gameObject)) {
					other.gameObject.transform.position += new Vector3 (newX, newY, 0);
					justTeleported.Add (other.gameObject);

					StartCoroutine (CantTeleportPlayer (other.gameObject));
				}
			}
			// Objects that are not players move every time, with no cooldown.
			if(!other.gameObject.tag.Equals ("Player1") && !other.gameObject.tag.Equals ("Player2")) {
				other.gameObject.transform.position += new Vector3 (newX, newY, 0);
			}
		}
        

    }
	//The players can't teleport themself if they get thrown to new position by a teleporter.
    public IEnumerator CantTeleportPlayer(GameObject player)
    {
        yield return new WaitForSeconds(.1f);
		//They are able to be thrown through teleporters their are sometimes close to each other as the Player has to wait 100 miliseconds (.1f) to get able to be teleported
        justTeleported.Remove(player);

    }
}

using UnityEngine;

public class FollowPlayer2 : MonoBehaviour {

	public Vector3 offset;
	private Transform player2;

	void Awake ()
	{
		// Cached once in Awake, so an object tagged "Player2" must exist when this loads; later
		// respawns are not picked up.
		player2 = GameObject.FindGameObjectWithTag ("Player2").transform;
	}

	// Update is called once per frame
	void Update () 
	{
		// Position is copied each frame with the fixed offset, so the camera never rotates or
		// smooths.
		transform.position = player2.position + offset;
	}
}

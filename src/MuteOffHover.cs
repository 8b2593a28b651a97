using UnityEngine;

public class MuteOffHover : MonoBehaviour {

	// Use this for initialization
	void Awake () 
	{
		// Removes itself when no object named "MuteOff" exists, so a stray hover graphic does not
		// remain.
		if (GameObject.Find ("MuteOff") == null) 
		{
			Destroy (gameObject);
		}
	}
}

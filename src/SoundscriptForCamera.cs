using UnityEngine;

/// <summary>
/// Empty component; it has no effect on the object it sits on.
/// </summary>
public class SoundscriptForCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;

/// <summary>
/// The class name does not match the file name; Unity needs both to match to attach it.
/// </summary>
public class SoundscriptForCamera : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

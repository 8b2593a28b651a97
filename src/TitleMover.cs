using UnityEngine;

public class TitleMover : MonoBehaviour {
	public int velocitycounter;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update the Alien title on the left side
	void Update () {
		transform.Translate (Vector3.up * Time.deltaTime * Mathf.Sin(velocitycounter*0.1f)*0.5f);
		// The tilt adds up frame by frame and swings with a longer period than the bob.
		transform.Rotate (0.0f, 0.0f, 0.15f*Mathf.Sin(velocitycounter*0.04f));
		velocitycounter += 1;
	}
}

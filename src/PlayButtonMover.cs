using UnityEngine;

/// <summary>
/// Bobbing play button, with a slightly slower tilt than the info button.
/// </summary>
public class PlayButtonMover : MonoBehaviour {
    int velocitycounter = 0;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // The amplitude scales with deltaTime, but the phase steps once per frame.
        transform.Translate(Vector3.up * Time.deltaTime * Mathf.Sin(velocitycounter * 0.05f) * 0.3f);
        transform.Rotate(0f, 0f, 0.15f * Mathf.Sin(velocitycounter * -0.02f));
        velocitycounter++;
    }
}

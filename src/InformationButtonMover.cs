using UnityEngine;

public class InformationButtonMover : MonoBehaviour {
    int velocitycounter =0;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // The counter advances per frame, so the bob period depends on frame rate.
        transform.Translate(Vector3.up * Time.deltaTime * Mathf.Sin(velocitycounter * 0.05f ) *0.3f);
        // A slower sine than the bob, so the tilt and the bob drift out of phase.
        transform.Rotate(0f, 0f, 0.15f * Mathf.Sin(velocitycounter * -0.015f));
        velocitycounter++;
    }
}

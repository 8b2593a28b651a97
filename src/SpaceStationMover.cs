using UnityEngine;

public class SpaceStationMover : MonoBehaviour {
	public int velocitycounter;
	// Use this for initialization
	void Start () {
		
	}
	
	// Updates the space station in the gamemenu on the right side
	void Update () {
		// The station drifts away and grows 3% per frame once the menu sets spacestationmover.
		if (GameObject.Find ("Play normal").GetComponent<GameMenu> ().spacestationmover == true) {
			transform.Translate (Vector3.right * Time.deltaTime*6.3f);
			transform.Translate (Vector3.up * Time.deltaTime*0.9f);
		
			transform.localScale *= 1.03f;

		}

		// The bob advances once per frame, so its rate depends on frame rate.
		transform.Translate (Vector3.up * Time.deltaTime * Mathf.Sin(velocitycounter*0.1f)*0.9f);
		velocitycounter += 1;
	}
}

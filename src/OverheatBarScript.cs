using UnityEngine;

public class OverheatBarScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Bar width equals weaponoverheat, which stays between 0 and 1, so the bar is empty at 0
		// and full width at 1; height is fixed at 0.6.
		transform.localScale = new Vector3 (GameObject.Find ("Player1").GetComponent<PlayerController> ().weaponoverheat, 0.6f, 1);
	}
}

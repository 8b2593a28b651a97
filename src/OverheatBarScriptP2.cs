using UnityEngine;

public class OverheatBarScriptP2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Bar width equals Player2's weaponoverheat, which stays between 0 and 1; height is fixed
		// at 0.6.
		transform.localScale = new Vector3 (GameObject.Find ("Player2").GetComponent<Player2Controller> ().weaponoverheat, 0.6f, 1);
	}
}

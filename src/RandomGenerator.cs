using UnityEngine;

public class RandomGenerator : MonoBehaviour {
	public float ausfahrrandom1;
	public float ausfahrrandom2;
	public float ausfahrrandom3;
	public float ausfahrrandom4;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame and generates four new random floats during one second out of every ten
	void Update () {
		// The condition holds for a whole second, so new values are drawn every frame during that
		// second.
		if((int) Time.realtimeSinceStartup % 10 == 5){
		ausfahrrandom1 = Random.Range(0.0f, 1.0f);
		ausfahrrandom2 = Random.Range(0.0f, 1.0f);
		ausfahrrandom3 = Random.Range(0.0f, 1.0f);
		ausfahrrandom4 = Random.Range(0.0f, 1.0f);
		}
	}
}

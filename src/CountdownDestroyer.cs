using UnityEngine;

public class CountdownDestroyer : MonoBehaviour {
    
	// Use this for initialization
	void Start () {

        //Objekt wird nach drei Sekunden zerstört
        Destroy(gameObject, 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

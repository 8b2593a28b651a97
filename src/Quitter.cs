using UnityEngine;

/// <summary>
/// Quits on click.
/// </summary>
public class Quitter : MonoBehaviour {

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        Application.Quit();
    }
}

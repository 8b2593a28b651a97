using UnityEngine;

/// <summary>
/// Bobbing mute button.
/// </summary>
public class MuteMover : MonoBehaviour {

    int velocitycounter = 0;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //Lässt den Mutebutton wackeln
        transform.Translate(Vector3.up * Time.deltaTime * Mathf.Sin(velocitycounter * 0.05f) * 0.3f);
        transform.Rotate(0f, 0f, 0.17f * Mathf.Sin(velocitycounter * -0.03f));
        velocitycounter++;
    }

    void OnMouseOver()
    {
        Debug.Log("Yolo");

        transform.Translate((transform.position - Input.mousePosition) * 0.003f);

        Debug.Log(transform.position);
        Debug.Log(Input.mousePosition);
        
    }

}

using UnityEngine;

/// <summary>
/// Sets the camera rotation depending on whether the left door is opening.
/// </summary>
public class RumbleScriptCamera : MonoBehaviour {

    //Variablendeklaration
    bool shaking;
    float random;
    // Kept across frames, so every fifth frame without the door opening turns the camera.
    int framecounter = 0;
    bool turnright = true;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {
	
        // Needs "LeftDoor" with a DoorMover component in the scene.
        shaking = GameObject.Find("LeftDoor").GetComponent<DoorMover>().oeffnend;

        if (!shaking)
        {
            if (framecounter == 5)
            {
                random = Random.Range(0, 900.3f);
                if (turnright)
                {
                    Debug.Log("right");
                    transform.rotation = Quaternion.AngleAxis(random, Vector3.forward);
                }
                if (!turnright)
                {
                    Debug.Log("left");
                    transform.rotation = Quaternion.AngleAxis(random, Vector3.forward);
                }
                turnright = !turnright;
                framecounter = 0;
            }
            framecounter++;

        }
        else if (shaking)
        {
            // While the door opens, the camera rotation is reset to zero every frame.
            transform.rotation = Quaternion.AngleAxis(0, Vector3.forward);
        }
       

        
    }
}

using UnityEngine;

/// <summary>
/// Shakes the camera while the left door opens.
/// </summary>
public class CameraShaker : MonoBehaviour {

    int drehcounter=0;
    float drehrandom;
    int drehrichtung=1;
    bool erstedrehung = true;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Looks up "LeftDoor" by name every frame; the object must exist with a DoorMover
        // component.
        if (GameObject.Find("LeftDoor").GetComponent<DoorMover>().oeffnend)
        {
            transform.Rotate(0, 0, (0.5f+drehrandom)*drehrichtung);

            // Even frames flip the direction and pick a new jitter, so each step is 0.4 to 0.6
            // degrees.
            if (drehcounter%2==0)
            {
                drehrichtung *= -1;
                drehrandom = Random.Range(-0.1f, 0.1f);

            }else if(drehcounter % 3 == 0)
            {
                // Odd multiples of 3 reset the tilt to zero, which keeps the shake from drifting.
                gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            drehcounter++;
        }
        else if (drehcounter != 0)
        {
            // When the door stops opening, the tilt left from the last steps is cleared once.
            gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
            drehcounter = 0;
        }
       
    }
}

using UnityEngine;

public class AugenrotiererMenu : MonoBehaviour {

    public int rotiercounter;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        //dreht ein Auge abwechselnd im UHR- und GEGENUHRZEIGERSINN
        transform.Rotate(0f, 0f, 0.4f*Mathf.Sin(rotiercounter*-0.05f));
        rotiercounter++;
    }
}

using UnityEngine;

/// <summary>
/// Meteor with random size and speed, diagonal fall, and a flip animation.
/// </summary>
public class Meteormover : MonoBehaviour {

    float meteorspeed;
    float meteorsize;
    int flipcounter = 0;
	// Use this for initialization
	void Start () {

        //Gibt den Meteoriten eine Zerstörzeit
        Destroy(gameObject,3);

        //Gibt den Meteoriten eine zufällige Größe
        meteorsize = Random.Range(0.8f, 1.9f);
        // Scale the object, then derive the speed from the same factor.
        gameObject.transform.localScale *= meteorsize;

        //Gibt den Meteoriten eine zufällige Geschwindigkeit
        meteorspeed = Random.Range(-14f * meteorsize, -10f*meteorsize);
    }
	
	// Update is called once per frame
	void Update () {

        //sorgt für gleichbleibende Bewegungsrichtung
        transform.Translate(new Vector3(meteorspeed, meteorspeed, 0) * Time.deltaTime);
 
        //Spiegelt das Objekt alle zehn Frames
        if (flipcounter % 10==0)
        {
            Vector3 theScale = transform.localScale;
            theScale.x *= -1;
            transform.localScale = theScale;
        }
        flipcounter++;
        
       
    }
}

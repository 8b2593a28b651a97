using UnityEngine;

/// <summary>
/// Water drop that falls until it hits the ground, then plays its splash.
/// </summary>
public class DropScript : MonoBehaviour {

    public Animator anim;
    public bool dropped=false;

	// Use this for initialization
	void Start () {
        anim = GetComponent<Animator>();
        // A drop that never reaches ground is removed after 2 seconds.
        Destroy(gameObject, 2f);
	}
	
	// Update is called once per frame
	void Update () {

        //sobald der Tropfen noch nicht den Boden berührt hat, wird dafür gesorgt, dass er mit konstantem Y-Wert fällt
        if (!dropped) {
            // Moves a fixed amount per frame, so the fall speed depends on frame rate.
            gameObject.transform.Translate(0.0f, -0.15f, 0.0f);
        }
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        //Setzt den Tropfen kaputt, wenn er den Boden berührt
        if(other.gameObject.tag.Equals("ground")){

            // Stops the physics body so the splash animation stays in place.
            GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
            dropped = true;
            anim.SetBool("Dropped", dropped);

            // Short delay leaves time for the splash before the drop is removed.
            Destroy(gameObject,0.1f);
        }
    }
}

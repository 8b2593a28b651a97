using UnityEngine;

/// <summary>
/// Monster that rises, roars, laughs, sinks and then frees the door.
/// </summary>
public class MonsterMover : MonoBehaviour {
    public float spawntime;
    public bool up = true;
    public bool playedsound = false;
    public bool playedsound2 = false;

    public AudioClip monsterroar;
    public AudioClip monsterlaugh;

    // Use this for initialization
    void Start () {


        // Lifetime of 18 s, past the 17 s mark where the door flag is cleared.
        Destroy(gameObject, 18);
        spawntime = Time.time;
    }
	
	// Update is called once per frame
	void Update () {

        //Spielt einen Sound ab
        if (Time.time - spawntime >= 1 && !playedsound)
        {
            GetComponent<AudioSource>().PlayOneShot(monsterroar,6);
            playedsound = true;
        }

        //Spielt einen weiteren Sound ab
        if (Time.time - spawntime >= 13 && !playedsound2)
        {
            GetComponent<AudioSource>().PlayOneShot(monsterlaugh, 6);
            playedsound2 = true;
        }

        //nach oben gehen
        if (transform.position.y < -0.58f && up)
        {
            transform.Translate(Vector3.up * Time.deltaTime);
        }

        //nach spawn+14 Sekunden nach unten gehen
        if(Time.time>spawntime+14 && up)
        {            
            up = false;
        }

        //nach unten gehen 
        if (!up)
        {
            transform.Translate(Vector3.down * Time.deltaTime);
        }


        // Clears monsteractive on the door every frame from 17 s until it is destroyed.
        if (Time.time >= spawntime+17)
        {
            GameObject.Find("LeftDoor").GetComponent<DoorMover>().monsteractive = false;
        }

    }



    
}

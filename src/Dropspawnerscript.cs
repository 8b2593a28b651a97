/*
 * Spawns Waterdrop copies at this object's x with small random jitter, at a random base interval
 * plus a per-drop random extra, timed on real time since startup.
 */
using UnityEngine;

public class Dropspawnerscript : MonoBehaviour {

    //VAriablendeklaration
    public float interval;
    public float lastspawntime;
    public float minorrandom=0;
    public float positionrandom=0;
    public Vector2 spawnposition;
    public float offset;
    public GameObject Waterdrop;

    // Use this for initialization
    void Start () {

        spawnposition = new Vector2(transform.position.x + positionrandom, transform.position.y);
        float coinflip=Random.Range(0f, 1f);

        interval = Random.Range(1.5f, 3);

        // About half the spawners delay their first drop by half the interval, e.g. interval 2
        // gives offset 1.
        if (coinflip >= 0.5f)
        {
            offset = 0;
        }else if (coinflip < 0.5f)
        {
            offset=interval/2;
        }

	}
	
	// Update is called once per frame
	void Update () {
	    
        //sobald eine gewisse Zeit vergangen ist, wird ein Wassertropfen an zufälliger Position gespawnt
        if (Time.realtimeSinceStartup > lastspawntime + interval+minorrandom+offset)
        {
            lastspawntime = Time.realtimeSinceStartup;
            Instantiate(Waterdrop, spawnposition, Quaternion.identity);

            // The new extra delay and x jitter apply to the next drop.
            minorrandom = Random.Range(0f, 0.5f);
            positionrandom = Random.Range(-0.05f, 0.05f);
            spawnposition = new Vector2(transform.position.x + positionrandom, transform.position.y);
            // The offset only applies to the first drop.
            offset = 0;
        }

	}

   
}

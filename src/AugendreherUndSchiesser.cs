/*
 * Gives a ring a random quarter-turn start angle and spin direction, spins it for four or five
 * seconds, pauses briefly, then fires a MonsterProjektil every fourth frame from the object named
 * MonsterProjectilePosition. From the 60th shooting frame it also keeps turning, reversing with a
 * new speed every 100 frames, and removes this component at 500.
 */
using UnityEngine;

public class AugendreherUndSchiesser : MonoBehaviour {
    //Variablen Deklaration
    public int drehdauer;
    public float spawntime;
    public float startrotation;
    public float drehrichtung;
    float drehspeed = 1;
    public int shotcount;

    bool rotatelikethis;
    
    
    public GameObject MonsterProjektil; 

    // Use this for initialization
    void Start () {

        //lässt die Ringe am Anfang eine zufällige Winkelposition einnehmen
        drehdauer = Random.Range(4, 6);
        startrotation=Random.Range(0, 4);
        // The int overload returns -1 or 0 here; the branches below turn 0 into 1 and keep -1.
        drehrichtung = Random.Range(-1, 1); 
        if(drehrichtung<=1 && drehrichtung >=0)
        {
            drehrichtung = 1;

        }else if(drehrichtung >= -1 && drehrichtung < 0)
        {
            drehrichtung = -1;
        }


        spawntime = Time.time;

        // startrotation is an int from 0 to 3, so for example 2 adds 180 degrees to the current z
        // angle.
        if (startrotation >= 0 && startrotation < 1)
        {
            gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z);
        }
        else if (startrotation >= 1 && startrotation < 2)
        {
            gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z + 90);
        }
        else if (startrotation >= 2 && startrotation < 3)
        {
            gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z + 180);
        }
        else if (startrotation >= 3 && startrotation < 4)
        {
            gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, gameObject.transform.eulerAngles.z + 270);
        }

    }
	
	// Update is called once per frame
	void Update () {
        // Spinning phase: with drehdauer 5 it turns 0.6 degrees per frame for five seconds after
        // Start.
        if (Time.time <= spawntime + drehdauer)
        {
            transform.Rotate(0, 0, 0.6f * drehrichtung);
            

        } else if (Time.time > spawntime + drehdauer+0.3f)
        {
            if (shotcount % 4 == 0)
            {
                Instantiate(MonsterProjektil, GameObject.Find("MonsterProjectilePosition").transform.position, Quaternion.identity);
            }//ENDE SchussABFrage
            shotcount++;
        }//ENDE ZeitAbfrage

        if (shotcount >= 60)
        {
            transform.Rotate(0, 0, 2*drehrichtung*drehspeed);
            // shotcount changes once per frame, so each multiple of 100 triggers one reversal.
            if (shotcount % 100== 0)
            {
                drehrichtung *= -1;
                drehspeed = Random.Range(0.5f, 1.2f);
                if (shotcount >= 500)
                {
                    // Removes only this script, so the ring keeps its last angle.
                    Destroy(this);
                }

            }
        }

        
    } 
}

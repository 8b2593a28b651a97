using UnityEngine;

/// <summary>
/// Drops waves of meteors from random spots above the arena.
/// </summary>
public class MeteorSpawner : MonoBehaviour {

    private float lastmeteors;
    private int meteorinterval = 5;
    private int meteorcount = 0;

    public GameObject Meteor;

	// Use this for initialization
	void Start () {

        //setzt den Zeitpunkt des letzten Meteoriten auf den Startzeitpunkt des Spiels
        lastmeteors = Time.time;
        
	}
	
	// Update is called once per frame
	void Update () {

        //wenn genug Zeit seit dem letzten Meteoriten vergangen ist, wird eine bestimmte Anzahl von Meteoriten and einer zufälligen Position gespawnt
        if (Time.time > lastmeteors+meteorinterval)
        {
            // Runs meteorcount+1 times, so each wave has at least one meteor; the bound is taken
            // before the loop rerolls meteorcount for the next wave.
            int wavecount = meteorcount;
            for (int i = 0; i <= wavecount; i++)
            {
                // Integer ranges: x is 2 to 16 and y is 9 to 11.
                Instantiate(Meteor, new Vector3(Random.Range(2, 17), Random.Range(9, 12), 0), Quaternion.identity);

                //nach dem Spawnen meteorcount Meteoriten wird meteorcount und das Zeitintervall, bis der nächste Meteorit spawnt geändert
                if (i == wavecount)
                {
                    // The next wave has 1 or 2 meteors and comes after a 4 to 6 second wait.
                    meteorcount = Random.Range(0, 2);
                    meteorinterval = Random.Range(4, 7);
                }
            }   
            //zu speichernder Zeitpunkt auf "nun" setzen
            lastmeteors = Time.time;
        }	
	}
}

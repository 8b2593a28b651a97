/*
 * Spawns a BouncerProxy prefab at x = 0 on one of four fixed heights after a random pause, but
 * only while ballspawn is set and the LeftDoor's monster is not active.
 */
using UnityEngine;

public class DangerSpawner : MonoBehaviour {
    public GameObject BouncerProxy;
    public float letzterSpawn;
    public float randomSpawnAbweichungTime;
    private Vector2 bouncerPosition = new Vector2(0f, 2.678447f);
    public float locationNumber;
    public bool ballspawn;

	// Use this for initialization
	void Start () {
        letzterSpawn = Time.time;

        // Integer Random.Range excludes its maximum, so the first wait is 5 to 10 seconds and
        // later waits, drawn at the next step, are 5 to 9.
        randomSpawnAbweichungTime = Random.Range(0, 6);
	}
	
	// Update is called once per frame
	void Update () {
        // Requires an object named LeftDoor with a DoorMover. The timer resets only when a spawn
        // happens, so a spawn held back by the monster fires as soon as monsteractive clears.
        if (Time.time - letzterSpawn > (5+randomSpawnAbweichungTime) && ballspawn && !GameObject.Find("LeftDoor").GetComponent<DoorMover>().monsteractive) {
            letzterSpawn = Time.time;
            randomSpawnAbweichungTime = Random.Range(0, 5);
            locationNumber = Random.value;
            // For example, a draw of 0.3 selects the second height, 0.9114331.
            if (locationNumber <= 0.25) {
                bouncerPosition = new Vector2(0f, 2.678447f);
            }
            else if (locationNumber > 0.25 && locationNumber <= 0.5) {
                bouncerPosition = new Vector2(0f, 0.9114331f);
            }
            else if (locationNumber > 0.5 && locationNumber <= 0.75) {
                bouncerPosition = new Vector2(0f, -1.003367f);
            }
            else if (locationNumber > 0.75 && locationNumber <= 1) {
                bouncerPosition = new Vector2(0f, -2.806471f);
            }
            Instantiate(BouncerProxy, bouncerPosition, Quaternion.identity);
        }
	}
}

/*
 * Gives a spawned projectile a velocity pointing from the object named Auge through
 * MonsterProjectilePosition, removes it after five seconds, and on trigger contact damages
 * players, detonates bombs or simply disappears.
 */
using UnityEngine;

public class MonsterProjektilSkript : MonoBehaviour {

    public Vector2 velocityvector;

    // Use this for initialization
    void Start () {

        Destroy(gameObject, 5f);

        //Gibt die Geschwindigkeit
        velocityvector = new Vector2((20 *(GameObject.Find("MonsterProjectilePosition").transform.position.x - GameObject.Find("Auge").transform.position.x)), 20*(GameObject.Find("MonsterProjectilePosition").transform.position.y - GameObject.Find("Auge").transform.position.y));
        GetComponent<Rigidbody2D>().velocity= velocityvector;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collider not in the name list removes the projectile; players and bombs are not listed,
    /// so they hit that branch too, and since Destroy takes effect after the frame, the checks
    /// below still run.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {

        //erzeugt eine Interaktion, wenn das Projektil auf etwas anderes trifft
        if(other.gameObject.name!= "Bombplanter1" && other.gameObject.name!= "Bombplanter2" && other.gameObject.name!= "ConsoleTrigger" && other.gameObject.name!= "Auge" && other.gameObject.name!= "Monster" && other.gameObject.name!= "MonsterProjektil(Clone)" && other.gameObject.name!= "MonsterProjectilePosition" && other.gameObject.name!= "ConsoleTrigger1" && other.gameObject.name!= "ConsoleTrigger2"&& other.gameObject.name!= "Waterdrop(Clone)" && other.gameObject.name != "ReplayNormal(Clone)" && other.gameObject.name != "ReplayHovered(Clone)" && other.gameObject.name != "Draw(Clone)" && other.gameObject.name != "P1Wins(Clone)" && other.gameObject.name != "P2Wins(Clone)")
        {

            Destroy(gameObject);

        }
        if (other.gameObject.name == "Player1")
        {
            // Looks up Player1 by name rather than using the collider's object.
            GameObject.Find("Player1").GetComponent<PlayerController>().getHit();
            Destroy(gameObject);
        }
        if (other.gameObject.name == "Player2")
        {
            GameObject.Find("Player2").GetComponent<Player2Controller>().getHit();
            Destroy(gameObject);
        }
        if (other.gameObject.name == "BombeA_Prefab(Clone)")
        {
            other.gameObject.GetComponent<Bombe>().explode();
            Destroy(gameObject);
        }
        if (other.gameObject.name == "BombeA_PrefabP2(Clone)")
        {
            other.gameObject.GetComponent<Bombe2>().explode();
            Destroy(gameObject);
        }
    }
}

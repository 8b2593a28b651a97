/*
 * Short-lived blast. For its first 0.1 seconds its trigger calls getHit on players it enters and
 * detonates bombs it touches, and the whole object is removed at 0.8 seconds.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
        Destroy(gameObject.GetComponent<Collider2D>(), 0.1f);
        Destroy(gameObject, 0.8f);
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.name.Equals("Player1")) {
            other.gameObject.GetComponent<PlayerController>().getHit();
        }
        if (other.gameObject.name.Equals("Player2")) {
            other.gameObject.GetComponent<Player2Controller>().getHit();
        }
        // Setting off touched bombs lets explosions chain from bomb to bomb.
        if (other.gameObject.name.Equals("BombeA_Prefab(Clone)")) {
                other.gameObject.GetComponent<Bombe>().explode();
            }
        if (other.gameObject.name.Equals("BombeA_PrefabP2(Clone)")) {
            other.gameObject.GetComponent<Bombe2>().explode();
            }
        }
    }

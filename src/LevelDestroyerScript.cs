using UnityEngine;

/// <summary>
/// Boundary trigger that removes anything leaving the level.
/// </summary>
public class LevelDestroyerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnTriggerExit2D(Collider2D other)
    {


        //bestimmt die Interaktionen mit verschiedenen Objekten
        if (other.name == "BombeA_Prefab(Clone)")
        {
            GameObject.Find("Player1").GetComponent<PlayerController>().bombcounter--;
        }
        if (other.name == "BombeA_PrefabP2(Clone)")
        {
            GameObject.Find("Player2").GetComponent<Player2Controller>().bombcounter2--;
        }
        // Any object that exits is destroyed, not only bombs.
        Destroy(other.gameObject);
        
    }
}

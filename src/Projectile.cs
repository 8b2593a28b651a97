using UnityEngine;

/// <summary>
/// A Player1 shot; its direction is taken from Player1's facing when it spawns.
/// </summary>
public class Projectile : MonoBehaviour
{

    private float amtToMove;

    //Depends on which facing Direction the player has
    private float direction = 0.0f;

    //Speed of the projectile
    public float ProjectileSpeed = 14.0f;

    // Use this for initialization
    void Start()
    {

        //Destroys Projectile game object after two seconds
        Destroy(gameObject, 2);

        //If the player is facing right the projectile is facing  / moving right too
        if (GameObject.Find("Player1").GetComponent<PlayerController>().facingRight == true)
        {
            // positive values for movement direction
            direction = 1.0f;
        }
        //If the player is facing left the projectile is facing / moving left to
        else if (GameObject.Find("Player1").GetComponent<PlayerController>().facingRight == false)
        {
            // negative values for movement direction
            direction = -1.0f;

            //Projectile shoots to the left, then turn the sprite by multiplying the localScale with -1
            Vector3 theScale = transform.localScale;
            // A negative x scale mirrors the sprite so it points the way it travels.
            theScale.x *= -1;
            transform.localScale = theScale;
        }

        //The projectiles gets his velocity, e.g. the speed und the x and y movement 
        GetComponent<Rigidbody2D>().velocity = new Vector2((direction * ProjectileSpeed), 0.0f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// A shot can damage either player, including the one who fired it.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "Player1")
        {
            GameObject.Find("Player1").GetComponent<PlayerController>().getHit();
        }
        else if (other.gameObject.name == "Player2")
        {
            //Damages the players and lowers the lives and so on
            GameObject.Find("Player2").GetComponent<Player2Controller>().getHit();
        }

        else if (other.gameObject.name == "BombeA_Prefab(Clone)")
        {
            // Bombs are matched by their clone names, so renaming the prefabs breaks detonation.
            other.gameObject.GetComponent<Bombe>().explode();
        }
        else if (other.gameObject.name == "BombeA_PrefabP2(Clone)")
        {
            other.gameObject.GetComponent<Bombe2>().explode();
        }
        //The next few if cases are for the walls and stuff like that
        if (other.gameObject.name != "Bombplanter2" && other.gameObject.name != "ConsoleTrigger" && other.gameObject.name != "ConsoleTrigger2"
        && other.gameObject.name != "Teleporter1a" && other.gameObject.name != "Teleporter1b" && other.gameObject.name != "Teleporter2a" && other.gameObject.name != "Teleporter2b"
        && other.gameObject.name != "Teleporter3a" && other.gameObject.name != "Teleporter3b" && other.gameObject.name != "Teleporter4a" && other.gameObject.name != "Teleporter4b")

        {
            // Two shots that meet cancel each other out.
            if (other.gameObject.name == "ProjectileA_PrefabP2(Clone)")
            {
                Destroy(other.gameObject);
            }
            //Just to destoy the projectile if it hits some walls
            Destroy(gameObject);
        }

    }
}

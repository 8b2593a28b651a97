using UnityEngine;

/// <summary>
/// Bobbing menu monster that spits a projectile when clicked.
/// </summary>
public class MonsterMoverMenu : MonoBehaviour {

    public int velocitycounter = 0;
    public GameObject MonsterProjektil;

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {


        //bewegt das Monster sinusförmig im y-Wert
        transform.Translate(Vector3.up * Time.deltaTime * Mathf.Sin(velocitycounter * 0.1f)*0.9f);
        transform.Rotate(0f, 0f, 0.2f * Mathf.Sin(velocitycounter * -0.03f));

        velocitycounter++;
	}


    /// <summary>
    /// Needs a scene object named "MonsterProjectilePosition".
    /// </summary>
    void OnMouseDown()
    {
        //Das Monster spawnt einen Körperteil
        Instantiate(MonsterProjektil, GameObject.Find("MonsterProjectilePosition").transform.position, Quaternion.identity);
    }

}

/*
 * Keeps this object at a fixed offset from the object tagged Player1, updated every frame.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {

    public Vector3 offset;
    private Transform player1;
    void Awake() {
        player1 = GameObject.FindGameObjectWithTag("Player1").transform;
    }
    void Update() {
        transform.position = player1.position + offset;
    }
}

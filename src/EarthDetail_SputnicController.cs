/*
 * Spins an object and its first child about their local z axes every physics step, each at a speed
 * randomized once at startup.
 */
using UnityEngine;

public class EarthDetail_SputnicController : MonoBehaviour {
    public float speedMove = 1;
    public float speedRotation = 1;
	
	void Start () {
        // Adds 0 to 0.5 so copies with equal inspector values drift apart; a speed of 1 becomes 1
        // to 1.5 degrees per second.
        speedMove += Random.Range (0f, 0.5f);
        speedRotation += Random.Range (0f, 0.5f);
	}
	
	void FixedUpdate () {
        move ();
        rotation ();
	}

    void move () {
        transform.Rotate (new Vector3 (0, 0, 1),
            Time.deltaTime * speedMove);
    }

    void rotation () {
        transform.GetChild (0).transform.Rotate (new Vector3 (0, 0, 1),
            Time.deltaTime * speedRotation);
    }
}

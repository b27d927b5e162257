/*
 * Spins this object about its local z axis every physics step. Its speed gets a random extra of 0
 * to 0.5 at start, so each copy turns at a slightly different rate.
 */
using UnityEngine;

public class EarthDetail_AircraftsController : MonoBehaviour {
    public float speed = 1;

	# region Base Functions
	void Start () {
        speed += Random.Range(0.0f, 0.5f);
	}
	
	void FixedUpdate(){
		move();
	}
    # endregion

    void move(){
        transform.Rotate(new Vector3(0, 0, 1), Time.deltaTime * speed);
    }
}

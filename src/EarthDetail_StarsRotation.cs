/*
 * Turns the stars object about its local x axis by speed times deltaTime degrees every physics
 * step.
 */
using UnityEngine;

public class EarthDetail_StarsRotation : MonoBehaviour {
    public GameObject starts;
    public float speed = 5;
	# region Base Functions
    void FixedUpdate()
    {
        rotation();
    }
    # endregion

    void rotation()
    {
        starts.transform.Rotate(new Vector3(5, 0, 0), Time.deltaTime * speed);
    }
}

/*
 * Turns this object about its local z axis by speed times deltaTime degrees every physics step.
 */
using UnityEngine;

public class EarthDetail_MoonRotationController : MonoBehaviour {
    public float speed = 0.5f;
    # region Base Functions
    void FixedUpdate()
    {
        rotation();
    }
    # endregion

    void rotation(){
        transform.Rotate(new Vector3(0, 0, 5), Time.deltaTime * speed);
    }
}

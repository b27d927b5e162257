/*
 * Points this object's world rotation at the gyroscope attitude, starting from the first frame.
 * Update samples the attitude only while the device is actually turning. On every frame it eases
 * the rotation toward the last sample, so slight sensor movement at rest does not move the view.
 */
using UnityEngine;

public class Gyro2 : MonoBehaviour
{
	GameObject camParent;
    public static GameObject cameraController;
    public GameObject targerLookAt;
    bool isRun;
    
    Quaternion cameraBase = Quaternion.identity;
    float lowPassFilterFactor = 0.05f;
    Quaternion rot = Quaternion.identity;
    
    void Start ()
    {
        Input.gyro.enabled = true;
        cameraController = gameObject;
        isRun = true;
	}
	
	void Update ()
    {
        gyroscopeController();
    }

    private void gyroscopeController()
    {
        if (isRun)
        {
            Vector3 gyre = Input.gyro.rotationRate;
            // rotationRate is in radians per second; while every axis stays at or below 0.1, the
            // previous attitude in rot is kept.
            if (Mathf.Abs(gyre.x) > .1f || Mathf.Abs(gyre.y) > .1f || Mathf.Abs(gyre.z) > .1f)
            {
                rot = Input.gyro.attitude;
            }

            // Lerp with 0.05 closes 5% of the gap each frame; GetRotFix returns identity, so it
            // changes nothing.
            cameraController.transform.rotation = Quaternion.Lerp(cameraController.transform.rotation, ConvertRotationCamera(rot) * GetRotFix(), lowPassFilterFactor);
        }
    }

    Quaternion ConvertRotationCamera(Quaternion q)
    {
        // the "-"
        return new Quaternion(q.x, q.y, -q.z, -q.w);
    }

    Quaternion GetRotFix()
    {
        return Quaternion.identity;
    }
}

/*
 * Follows the gyroscope through local rotation. Start tilts the parent to fixed Euler angles,
 * stores the camera's starting local rotation as cameraBase, and after half a second snaps to it
 * before Update begins. Each frame, while the device turns faster than the threshold, the attitude
 * sample in rot is refreshed. The rotation then eases toward cameraBase times the converted
 * sample.
 */
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

public class GyroManager : MonoBehaviour {
	GameObject camParent;
    public static GameObject cameraController;
    public GameObject targerLookAt;
    bool isRun;

    Quaternion cameraBase = Quaternion.identity;
    Quaternion referanceRotation = Quaternion.identity;
    float lowPassFilterFactor = 0.05f;

    Quaternion rot = Quaternion.identity;
    IEnumerator Start()
    {
        transform.parent.gameObject.transform.eulerAngles = new Vector3(90, 270, 0);
        Input.gyro.enabled = true;
        cameraController = gameObject;
        // A local rotation, so this is the camera's pose within the tilted parent.
        cameraBase = cameraController.transform.localRotation;
        yield return new WaitForSeconds (0.5f);
        // rot is still identity here; converted, it becomes -identity, the same rotation, so the
        // camera is set to cameraBase.
        cameraController.transform.localRotation = cameraBase * (ConvertRotationCamera(rot)*GetRotFix());
        isRun = true;
	}

    void Update()
    {
        gyroscopeController();
    }

    private void gyroscopeController()
    {
        if (isRun)
        {
            Vector3 gyre = Input.gyro.rotationRate;
            // The attitude is refreshed only while some axis turns faster than 0.1 rad/s.
            if (Mathf.Abs(gyre.x) > .1f || Mathf.Abs(gyre.y) > .1f || Mathf.Abs(gyre.z) > .1f)
            {
                rot = Input.gyro.attitude;
            }

            // 5% of the gap is closed each frame.
            cameraController.transform.localRotation = Quaternion.Lerp(cameraController.transform.localRotation, cameraBase * (ConvertRotationCamera(rot) * GetRotFix()), lowPassFilterFactor);
        }
    }

    Quaternion ConvertRotationCamera(Quaternion q)
    {
        return new Quaternion(q.x, q.y, -q.z, -q.w); // the "-"
    }

    Quaternion GetRotFix()
    {
        return Quaternion.identity;
    }
}

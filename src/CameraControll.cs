/*
 * Drives this object's local rotation from the device gyroscope. Start enables the gyro and
 * publishes the object through the static cameraController. After one second, Update eases the
 * rotation each frame toward the converted attitude.
 */
using UnityEngine;
using System.Collections;
using Random = UnityEngine.Random;

public class CameraControll : MonoBehaviour {
	GameObject camParent;
    public static GameObject cameraController;
    bool isRun;

    Quaternion cameraBase = Quaternion.identity;
    Quaternion referanceRotation = Quaternion.identity;
    float lowPassFilterFactor = 0.1f;

    Vector3 angle = Vector3.zero;
    IEnumerator Start()
    {
        Input.gyro.enabled = true;
        cameraController = gameObject;
        // Gyro readings are ignored until this delay ends and isRun is set.
        yield return new WaitForSeconds (1f);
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
            // Slerp covers a tenth of the remaining angle per frame, so a 30° gap becomes 27°.
            // cameraBase stays identity, so it leaves the attitude unchanged.
            cameraController.transform.localRotation = Quaternion.Slerp(cameraController.transform.localRotation, ConvertRotation(cameraBase * Input.gyro.attitude), lowPassFilterFactor);
        }
    }

   static Quaternion ConvertRotation(Quaternion q)
   {
        // Since q and -q describe the same rotation, this is the same as negating x and y only.
        return new Quaternion(q.x, q.y, -q.z, -q.w);
   }


    float filtr(float number)
    {
        return Mathf.Lerp(0, number, Time.deltaTime * 10);
    }
}

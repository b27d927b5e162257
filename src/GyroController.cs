/*
 * Rotates this object to follow the gyroscope, measured against a calibration captured when the
 * controller is attached. AttachGyro resets the base orientation and records the device's
 * horizontal heading as calibration. It records the camera's horizontal heading as cameraBase,
 * then folds base and calibration into referanceRotation. Update applies these each frame, and
 * OnGUI shows debug values and buttons that rerun parts of this setup.
 */
using UnityEngine;


public class GyroController : MonoBehaviour
{
    private const float lowPassFilterFactor = 0.1f;

    /// <summary>
    /// A 90° turn about X, combined with the rotation fix in ResetBaseOrientation.
    /// </summary>
    readonly Quaternion baseIdentity = Quaternion.Euler(90, 0, 0);
    readonly Quaternion landscapeRight = Quaternion.Euler(0, 0, 90);
    readonly Quaternion landscapeLeft = Quaternion.Euler(0, 0, -90);
    readonly Quaternion upsideDown = Quaternion.Euler(0, 0, 180);

    Quaternion cameraBase = Quaternion.identity;
    Quaternion calibration = Quaternion.identity;
    Quaternion baseOrientation = Quaternion.Euler(90, 0, 0);
    Quaternion baseOrientationRotationFix = Quaternion.identity;

    Quaternion referanceRotation = Quaternion.identity;
    bool debug = true;
    bool gyroEnabled = true;

    void Start()
    {
        AttachGyro();
    }

    void Update()
    {
        if (!gyroEnabled)
            return;

		// The attitude is first taken relative to the calibrated start, converted, then turned by
		// the camera's starting heading; Slerp moves 10% of the way each frame.
		transform.localRotation = Quaternion.Slerp(transform.localRotation, cameraBase * (ConvertRotation(referanceRotation * Input.gyro.attitude) * GetRotFix()), lowPassFilterFactor);
    }

    void OnGUI()
    {
        if (!debug)
            return;

        GUILayout.Label("Orientation: " + Screen.orientation);
        GUILayout.Label("Calibration: " + calibration);
        GUILayout.Label("Camera base: " + cameraBase);
        GUILayout.Label("input.gyro.attitude: " + Input.gyro.attitude);
		GUILayout.Label("transform.rotation: " + transform.rotation);

        // This switches the sensor itself, not gyroEnabled, so Update keeps running.
        if (GUILayout.Button("On/off gyro: " + Input.gyro.enabled, GUILayout.Height(100)))
            Input.gyro.enabled = !Input.gyro.enabled;

        if (GUILayout.Button("On/off gyro controller: " + gyroEnabled, GUILayout.Height(100)))
        {
            if (gyroEnabled)
                DetachGyro();
            else
                AttachGyro();
        }

        // Calibration must be redone before the reference rotation, which is built from it.
        if (GUILayout.Button("Update gyro calibration (Horizontal only)", GUILayout.Height(80)))
        {
            UpdateCalibration(true);
            RecalculateReferenceRotation();
        }

        if (GUILayout.Button("Update camera base rotation (Horizontal only)", GUILayout.Height(80)))
            UpdateCameraBaseRotation(true);

        if (GUILayout.Button("Reset base orientation", GUILayout.Height(80)))
            ResetBaseOrientation();

		if (GUILayout.Button("Reset camera rotation", GUILayout.Height(80)))
			this.transform.rotation = Quaternion.identity;
    }

    /// <summary>
    /// Order matters: the calibration reads baseOrientationRotationFix set by the reset, and the
    /// reference rotation needs both the base orientation and the fresh calibration.
    /// </summary>
    void AttachGyro()
    {
        gyroEnabled = true;
        ResetBaseOrientation();
        UpdateCalibration(true);
        UpdateCameraBaseRotation(true);
        RecalculateReferenceRotation();
    }

    void DetachGyro()
    {
        // Only stops Update from writing the rotation; the stored calibration and base stay as
        // they are until the next attach.
        gyroEnabled = false;
    }

    void UpdateCalibration(bool onlyHorizontal)
    {
        if (onlyHorizontal)
        {
            // The device's backward axis rotated by the attitude; zeroing z keeps only its X–Y
            // part.
            var fw = (Input.gyro.attitude) * (-Vector3.forward);
            fw.z = 0;
            // Unity's Vector3 equality is approximate, so a near-zero projection also falls back
            // to identity.
            if (fw == Vector3.zero)
            {
                calibration = Quaternion.identity;
            }
            else
            {
                // FromToRotation normalises its arguments, so the length of fw does not matter.
                calibration = (Quaternion.FromToRotation(baseOrientationRotationFix * Vector3.up, fw));
            }
        }
        else
        {
            calibration = Input.gyro.attitude;
        }
    }

    void UpdateCameraBaseRotation(bool onlyHorizontal)
    {
        if (onlyHorizontal)
        {
            // Flattening forward onto the horizontal plane keeps just the camera's heading; a
            // camera facing +X gives a 90° turn about Y.
            var fw = transform.forward;
            fw.y = 0;
            // Looking straight up or down leaves no heading, so no yaw is applied.
            if (fw == Vector3.zero)
            {
                cameraBase = Quaternion.identity;
            }
            else
            {
                cameraBase = (Quaternion.FromToRotation(Vector3.forward, fw));
            }
        }
        else
        {
            this.cameraBase = (transform.localRotation);
        }
    }

    static Quaternion ConvertRotation(Quaternion q)
    {
		return new Quaternion(q.x, q.y, -q.z, -q.w); // the "-"
    }

    Quaternion GetRotFix()
    {
		return Quaternion.identity;
    }

    void ResetBaseOrientation()
    {
        baseOrientationRotationFix = GetRotFix();
        // With the fix at identity this is just the 90° X rotation.
        baseOrientation = baseOrientationRotationFix * baseIdentity;
    }

    void RecalculateReferenceRotation()
    {
        // Equal to Inverse(calibration * baseOrientation), undoing calibration and base in one
        // step.
        referanceRotation = Quaternion.Inverse(baseOrientation) * Quaternion.Inverse(calibration);
    }
}

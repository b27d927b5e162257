/*
 * Turns the camera rig with mouse or single-touch drags in a never-ending coroutine. It adds
 * easing, inertia and pitch limits. Drag input counts only while the GUI_Detected press event has
 * set isRotation. SensitivityController can replace speed at any time. The child camera's local z,
 * which is its zoom distance, scales how strongly a drag turns the rig.
 */
using UnityEngine;
using System.Collections;

public class EarthDetail_CameraController : MonoBehaviour {
    private GameObject cameraRotation;
    private GameObject cameraZoom;

	# region Var Rotation
	float x;
	float y;
	# endregion
	
	//region Var zoom
    public float minZoom = -900;
    public float maxZoom = -202;
    //endregion
	
    # region Var Limit rotation X
    public float UpAngle = 70;
    public float DownAngle = 290;
    # endregion

    public float speed = 0.05f;
    private float delta = 1;
    private bool blockMouseRotation = false;
    private bool isRotation = false;
    # region Base Functions
	void Start () {
	    cameraRotation = gameObject;
        cameraZoom = cameraRotation.transform.GetChild(0).gameObject;
        StartCoroutine(rotation());
	}

    void OnEnable(){
        SensitivityController.value += speedController;
        GUI_Detected.press += rotationState;
    }

    void OnDisable(){
        SensitivityController.value -= speedController;
        GUI_Detected.press -= rotationState;
    }

    void rotationState(bool isState){
        isRotation = isState;
    }

    void speedController(float speed0) {
        speed = speed0;
    }
    # endregion

	/// <summary>
	/// The loop runs once per frame for the object's lifetime.
	/// </summary>
	IEnumerator rotation(){
		while(true){
			yield return null;
            if (Input.touchCount == 0){
                blockMouseRotation = false;
            }

            // Two or more touches block rotation. The block is lifted only on a frame with no
            // touches.
            if (Input.touchCount >= 2) {
                cameraRotation.transform.Rotate(0f, 0f, 0f);
                blockMouseRotation = true;
            } 
            if (!blockMouseRotation) {
				if(Input.touchCount == 0 || Input.touchCount == 1){ 
                    // On the frame the button goes down, the loop waits 0.05 s before it applies
                    // the remaining x and y.
                    if (isRotation && Input.GetMouseButtonDown(0)){
                        yield return new WaitForSeconds(0.05f);
                    }else if (isRotation && Input.GetMouseButton(0)){
                        // The multiplier is 1 + speed − speed·z/maxZoom. With speed 0.05 and z =
                        // −900, delta = 0.05 − 0.2228 = −0.1728, so drags turn at about 0.83 of
                        // their raw size. At z = −202 the multiplier is exactly 1.
                        delta = (speed*cameraZoom.transform.localPosition.z)/maxZoom;
                        delta = speed - delta;
                        x = filtr_up(Input.GetAxis("Mouse X")*(1+delta));
                        y = filtr_up(Input.GetAxis("Mouse Y")*(1+delta));
                    }else{
                        x = filtr_down(x);
                        y = filtr_down(y);
                    }
                     cameraRotation.transform.Rotate(-y, x, 0);
				}
                Vector3 rot = cameraRotation.transform.localEulerAngles;
                // Pitch from 70° to 90° snaps back to 70°, and pitch from 270° to 290° snaps to
                // 290°. Roll is forced to 0.
                if (rot.x > UpAngle && rot.x < UpAngle + 20)
                    rot.x = UpAngle;
                if (rot.x < DownAngle && rot.x > DownAngle - 20)
                    rot.x = DownAngle;
                
                rot.z = 0;
                cameraRotation.transform.localEulerAngles = rot;

			}
		}
	}


    /// <summary>
    /// At deltaTime 0.02 this passes 20 % of the raw axis input.
    /// </summary>
    float filtr_up(float number){
        return Mathf.Lerp(0, number, Time.deltaTime*10);
    }

    /// <summary>
    /// This takes away deltaTime·2 of the value each frame, which is 4 % at 0.02 s, so the rig
    /// keeps turning after release and slowly stops.
    /// </summary>
    float filtr_down(float number){
        return Mathf.Lerp(number, 0, Time.deltaTime * 2.0f);
    }

}

/*
 * Moves a camera along its local z axis to follow a scroll bar value, and lets the mouse wheel or
 * a two-finger pinch change that value while GUI hover or press events allow zooming. The scroll
 * bar value is the shared state: an input coroutine writes it each frame, while FixedUpdate reads
 * it, maps it between minFov and maxFov and eases the camera toward the result. Which input
 * coroutine runs is chosen once in Start from the platform string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EarthDetail_ZoomController : MonoBehaviour {
    public float speedScrollMouse = 0;
    public GameObject cameraZoom;
    public GameObject scrolBar;
    public float minFov = -500f;
    public float maxFov = -200f;
    /// <summary>
    /// Set by zoomState from GUI_Detected hover and press events; wheel and pinch input are ignored
    /// while false.
    /// </summary>
    private bool isZoom = false;
	
	void OnEnable () {
        // Subscribing here and removing in OnDisable stops the static events from calling a
        // disabled component.
        GUI_Detected.hover += zoomState;
        GUI_Detected.press += zoomState;
	}

    void OnDisable () {
        GUI_Detected.hover -= zoomState;
        GUI_Detected.press -= zoomState;
    }

    void zoomState (bool isZoom0) {
        isZoom = isZoom0;
    }

	void Start () {
        if (PlatformController.platform == "desktop") {
            StartCoroutine (desktopZoom ());
        }
        else {
            StartCoroutine (mobileZoom ());
        }
	}
	
	void FixedUpdate () {
        zoom ();
	}

    void zoom () {
        // Value 0 gives minFov and 1 gives maxFov; with the defaults, 0.5 maps to -500 + 300 * 0.5
        // = -350.
        float fov = minFov + (maxFov - minFov) * scrolBar.gameObject.GetComponent <UIScrollBar> ().value;
        Vector3 pos = cameraZoom.transform.localPosition;
        // Lerp by deltaTime * 5 closes a fraction of the gap each step, so the camera eases toward
        // the target instead of jumping.
        pos.z = Mathf.Lerp (pos.z, fov, Time.deltaTime * 5f);
        cameraZoom.transform.localPosition = pos;
    }

    IEnumerator desktopZoom () {
        while (true) {
            if (Input.GetAxis ("Mouse ScrollWheel") != 0 && isZoom) {
                // tmp is the target; the Lerp by deltaTime moves only a small part of the way
                // there each frame, and with speedScrollMouse at its default of 0 the wheel
                // changes nothing.
                float tmp = scrolBar.gameObject.GetComponent <UIScrollBar> ().value + Input.GetAxis ("Mouse ScrollWheel") * speedScrollMouse;
                scrolBar.gameObject.GetComponent <UIScrollBar> ().value = Mathf.Lerp (scrolBar.gameObject.GetComponent <UIScrollBar> ().value,
                    tmp, Time.deltaTime);
            }
            yield return null;
        }
    }

    IEnumerator mobileZoom () {
        while (true) {
            if (Input.touchCount == 2 && isZoom) {
                Touch touchZero = Input.GetTouch (0);
                Touch touchOne = Input.GetTouch (1);
                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
                float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

                // Positive when the fingers moved closer, which lowers the value; spreading them
                // raises it.
                float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
                float value = scrolBar.gameObject.GetComponent <UIScrollBar> ().value;
                if (deltaMagnitudeDiff > 0) {
                    value = scrolBar.gameObject.GetComponent <UIScrollBar> ().value;
                    // Lerp's t is clamped to 1, so a frame moves at most 0.05; at 60 fps, t =
                    // 20/60 and the step is about 0.017.
                    value = Mathf.Lerp (value,
                     value - 0.05f,
                     Time.deltaTime * 20);
                }
                else if (deltaMagnitudeDiff < 0) {
                    value = scrolBar.gameObject.GetComponent <UIScrollBar> ().value;
                    value = Mathf.Lerp (value,
                     value + 0.05f,
                     Time.deltaTime * 20);
                }

                scrolBar.gameObject.GetComponent <UIScrollBar> ().value = value;
            }
            yield return null;
        }
    }
}

/*
 * Keeps a target zoom, thisZoom, which the zoom buttons, the mouse wheel on desktop or a
 * two-finger pinch elsewhere change by speedZoom. Every physics step eases zoomObject's uniform
 * scale toward that target. Wheel and pinch count only while zoomActive is set by press or hover,
 * and a globe selection resets the target to 1.
 */
using System.Collections;
using UnityEngine;

public class PreviewZoomController : MonoBehaviour 
{
    public GameObject zoomObject;
    public float minZoom = 1.0f;
    public float maxZoom = 2f;
    public float speedLerp = 10f;
    public float speedZoom = 0.01f;
    private float thisZoom = 1.0f;
    private bool zoomActive;

	void Start () 
    {
        if (PlatformController.platform == "desktop")
            StartCoroutine(desktopZoom());
        else
            StartCoroutine(mobileZoom());
	}

    void OnEnable()
    {
        PreviewZoomUp.press += zoomUp;
        PreviewZoomDown.press += zoomDown;
        EarthDetail_ClickOnGlobe.selectPreview += resetZoom;
    }

    void OnDisable()
    {
        PreviewZoomUp.press -= zoomUp;
        PreviewZoomDown.press -= zoomDown;
        EarthDetail_ClickOnGlobe.selectPreview -= resetZoom;
    }

    void FixedUpdate()
    {
        controller();
    }

    /// <summary>
    /// The limit is checked before stepping, so the value can pass maxZoom by one step: 1.995 with
    /// step 0.01 becomes 2.005.
    /// </summary>
    void zoomUp()
    {
        if (thisZoom < maxZoom)
            thisZoom += speedZoom;
    }

    void zoomDown()
    {
        if (thisZoom > minZoom) 
            thisZoom -= speedZoom;
    }

    void resetZoom(GameObject obj)
    {
        thisZoom = 1.0f;
    }

    void controller()
    {
        // In FixedUpdate, Time.deltaTime is the fixed step, so a step of 0.02 s with speedLerp 10
        // gives 0.2 and closes a fifth of the gap each step.
        zoomObject.transform.localScale = Vector3.Lerp(zoomObject.transform.localScale, new Vector3(thisZoom, thisZoom, thisZoom), Time.deltaTime * speedLerp);       
    }

    void OnPress(bool isDown)
    {
        if (isDown)
            zoomActive = true;
        else
            zoomActive = false;
    }

    /// <summary>
    /// Press and hover share one flag, so whichever event came last decides.
    /// </summary>
    void OnHover(bool isHover)
    {
        if (isHover)
            zoomActive = true;
        else
            zoomActive = false;
    }

    IEnumerator desktopZoom()
    {
        while (true)
        {
            if (zoomActive)
            {
                float scrollValue = Input.GetAxis("Mouse ScrollWheel");
                if (scrollValue != 0f)
                {
                    if (scrollValue > 0f)
                    {
                        zoomUp();  
                    }
                    else
                    {
                        zoomDown(); 
                    }
                }
            }
            yield return null; 
        }
    }

    IEnumerator mobileZoom()
    {
        while (true)
        {
            if (Input.touchCount == 2 && zoomActive)
            {
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);
                // Compares the finger distance now with last frame's: 300 before and 280 now gives
                // a difference of 20, which is a pinch in and so zooms down.
                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
                float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
                float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
                if (deltaMagnitudeDiff > 0f)
                {
                    zoomDown();
                }
                else
                    if (deltaMagnitudeDiff < 0f)
                    {
                        zoomUp();
                    }
            }
            yield return null;
        }
    }
}

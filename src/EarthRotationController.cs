/*
 * Drives a day cycle for the earth from one scroll bar value in the range 0 to 1. Each frame it
 * rotates the earth, shows the matching clock time, eases the bar towards a target value and fills
 * the sun and moon icons. A second coroutine advances that target by speedTime each frame and
 * resets it to 0 once the bar reaches 1 while running. Static events from other controls toggle,
 * force or stop running, set the speed, and move the travelling camera between two parents.
 */
using System;
using System.Collections;
using UnityEngine;

public class EarthRotationController : MonoBehaviour {

    public GameObject iconSun, iconMoon, button;
    float sunVal;

    /// <summary>
    /// True while the travelling camera sits under the parent of cameraParent rather than under
    /// cameraParent itself.
    /// </summary>
    bool isCameraRotation = true;

    public AudioClip onClip;
    public AudioClip offClip;

    public GameObject cameraTraveling;
    GameObject cameraParent;

    public GameObject earth;
    public GameObject scrollBar;
    public GameObject playButton;
    public UILabel timeLabel;


    /// <summary>
    /// Added to the target every frame, so the pace depends on frame rate: 0.0001 at 60 fps takes
    /// 10000 frames, about 167 seconds, for a full turn.
    /// </summary>
    float speedTime = 0.0001f;

    /// <summary>
    /// Target the bar eases towards; it keeps growing even while stopped.
    /// </summary>
    float value = 1f;

    bool rotationRun = true;

    float moonVal = 1f;

    void Start()
    {


        // cameraParent must be captured before any enable or disable call. The enable at 135 sets
        // the same parent again.
        cameraRotationInit();
        StartCoroutine(valueScrollBarController());
        cameraRotationEnable();
        StartCoroutine(controller());
    }

    private void OnEnable()
    {

        // Each of these senders passes a state: 0 toggles, 1 forces running, -1 forces a stop.
        EarthRotationPress.stop += switchStateRotationEarth;
        EarthPlayAndStop.recor += switchStateRotationEarth;
        GUI_Detected.recor += switchStateRotationEarth;
        EarthRotationButton.earthRotation += cameraRotationController;

        RotationController.value += speedTimeController;

        EarthRotationRun.run += rotationRun_;
        CountriesListStateController.stop += switchStateRotationEarth;
    }

    private void OnDisable()
    {

        EarthRotationPress.stop -= switchStateRotationEarth;
        EarthPlayAndStop.recor -= switchStateRotationEarth;
        GUI_Detected.recor -= switchStateRotationEarth;
        EarthRotationButton.earthRotation -= cameraRotationController;

        RotationController.value -= speedTimeController;

        EarthRotationRun.run -= rotationRun_;
        CountriesListStateController.stop -= switchStateRotationEarth;
    }

    IEnumerator controller()
    {

        while (true)
        {
            rotationSurEarth();
            timeController();
            scrollBarControll();
            iconsController();
            yield return null;
        }
    }

    void speedTimeController(float speedTime0)
    {
        speedTime = speedTime0;
    }

    /// <summary>
    /// Maps val linearly from the range min to max onto 0 to 1, so 0.375 in the range 0.25 to 0.5
    /// gives 0.5.
    /// </summary>
    float valueControll(float min, float max, float val)
    {

        return (val - min) / (max - min);

    }

    void iconsController()
    {

        // Below 0.25 the moon is full. From 0.25 to 0.5 the moon fades to the sun, from 0.5 to
        // 0.75 the sun is full, and from 0.75 the sun fades back to the moon. At exactly 0.5 and
        // 0.75 the later test wins, and both give sun 1 and moon 0.
        if (scrollBar.GetComponent<UIScrollBar>().value < 0.25f) { moonVal = 1f; sunVal = 0; }
        if (scrollBar.GetComponent<UIScrollBar>().value >= 0.25f && 
            scrollBar.GetComponent<UIScrollBar>().value <= 0.5f)
        {
            iconMoon.GetComponent<UISprite>().invert = false;
            iconSun.GetComponent<UISprite>().invert = true;
            // For example, 0.3 maps to 0.2, giving moon 0.8 and sun 0.2.
            moonVal = valueControll(0.25f, 0.5f, scrollBar.GetComponent<UIScrollBar>().value);
            moonVal = 1f - moonVal;
            sunVal = valueControll(0.25f, 0.5f, scrollBar.GetComponent<UIScrollBar>().value);
        }
        if (scrollBar.GetComponent<UIScrollBar>().value > 0.5f && scrollBar.GetComponent<UIScrollBar>().value <= 0.75f) { moonVal = 0f; sunVal = 1f; }
        if (scrollBar.GetComponent<UIScrollBar>().value >= 0.75f) {

            iconMoon.GetComponent<UISprite>().invert = true;
            iconSun.GetComponent<UISprite>().invert = false;
            // For example, 0.9 maps to 0.6, giving moon 0.6 and sun 0.4.
            moonVal = valueControll(0.75f, 1f, scrollBar.GetComponent<UIScrollBar>().value);
            sunVal = 1 - moonVal;
        }

        iconMoon.GetComponent<UISprite>().fillAmount = moonVal;
        iconSun.GetComponent<UISprite>().fillAmount = sunVal;
         
    }

    void rotationSurEarth() {

        // Bar 0 gives 360°, 0.25 gives 270° and 1 gives 0°, so the earth's y angle falls as the
        // bar rises.
        var localYAngle = 360f - scrollBar.GetComponent<UIScrollBar>().value * 360f;
        var localAngle = earth.transform.localEulerAngles;
        localAngle.y = localYAngle;
        earth.transform.localEulerAngles = localAngle;

    }
    void timeController()
    { 
        // The bar is read as a fraction of a day from the OLE date epoch, so 0.5 shows 12:00:00
        // PM. Scaling by 0.9999 keeps 1 at 11:59:51 PM instead of rolling over to midnight.
        var currentTime = scrollBar.GetComponent<UIScrollBar>().value * 0.9999f;
        DateTime now = DateTime.FromOADate(currentTime);
        timeLabel.text = now.ToString("hh:mm:ss tt");
    }

    /// <summary>
    /// Other state values are ignored. Only the toggle plays a sound.
    /// </summary>
    void switchStateRotationEarth(int isState) {

        if (isState == 0) {

            if (rotationRun) {
                if(offClip != null) SoundPlayer.Play(offClip, -1);
                rotationStop_();
            }
            else {
                if (onClip != null) SoundPlayer.Play(onClip, -1);
                rotationRun_();
            }
            
        }
        else if (isState == 1) {
            rotationRun_();
        }
        else if (isState == -1) {
            rotationStop_();
        }
    }

    void rotationRun_()
    {
        // The target is reset to the current bar value because it kept growing while stopped, and
        // the bar may have been dragged. Without this reset the bar would jump when rotation
        // resumes.
        value = scrollBar.GetComponent<UIScrollBar>().value;
        rotationRun = true;
        playButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Pause_icon";
    }

    void rotationStop_()
    {
        rotationRun = false;
        playButton.transform.GetChild(0).GetComponent<UISprite>().spriteName = "Play_icon";
    }

    void cameraRotationController() {

        if (isCameraRotation) {
            if (offClip != null) SoundPlayer.Play(offClip, -1);
            cameraRotationDisable();
        }
        else {
            if (onClip != null) SoundPlayer.Play(onClip, -1);
            cameraRotationEnable();
        }
    }

    void cameraRotationInit() {

        cameraParent = cameraTraveling.transform.parent.gameObject;

        cameraRotationEnable();
    }

    void cameraRotationEnable() {

        // Enabling moves the camera up one level out of cameraParent. Disabling puts it back under
        // cameraParent, so it follows that transform.
        cameraTraveling.transform.parent = cameraParent.transform.parent.gameObject.transform;
        isCameraRotation = true;
        button.GetComponent<UISprite>().spriteName = "Earth_Camera_Rot";

    }

    void cameraRotationDisable() {

        cameraTraveling.transform.parent = cameraParent.transform;
        isCameraRotation = false;
        button.GetComponent<UISprite>().spriteName = "Earth_Earth_Rot";

    }

    void scrollBarControll()
    {
        if (rotationRun) {

            // Mathf.Lerp clamps t to 1, so with frame times of 0.01 s or more (at or below 100
            // fps) the bar lands on the target in one step. At 60 fps t is 1.67, which is clamped
            // to 1.
            scrollBar.GetComponent<UIScrollBar>().value = Mathf.Lerp(
               scrollBar.GetComponent<UIScrollBar>().value, value, Time.deltaTime * 100f);
        }
    }

    IEnumerator valueScrollBarController()
    {

        while (true)
        {
            // The wrap happens only while running. When stopped, the bar stays at 1 while the
            // target keeps climbing.
            if (scrollBar.GetComponent<UIScrollBar>().value >= 1 && rotationRun) 
            {
                scrollBar.GetComponent<UIScrollBar>().value = 0f;
                value = 0f;
            }
            value = value + speedTime;

            yield return null;
        }
    }
	
}

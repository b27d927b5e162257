/*
 * Shows an aim marker over a chosen globe object. The selectPreview event passes an object, and
 * clickController makes the marker's FollowTarget track it and fades the marker in quickly by
 * playing TweenAlpha in reverse. A null object, or any of the four closing events, fades it out
 * more slowly by playing the tween forward. Start caches the marker's first three children, and
 * FixedUpdate spins them on every physics step.
 */
using UnityEngine;


public class AimController : MonoBehaviour {
    public GameObject camera;
    public GameObject Aim;

    private GameObject obj1;
    private GameObject obj2;
    private GameObject obj3;

    public float speed1 = 1.0f;
    public float speed2 = 1.0f;
    public float speed3 = 1.0f;



    void OnEnable()
    {
        EarthDetail_ClickOnGlobe.selectPreview += clickController;
        EarthDetail_ClickOnGlobe.disablePreview += disable;
        EarthDetail_SelectCountryInList.clickCountry += disable;
        ClosePreviewPanelButtton.press += disable;
        Esc.isESC += disable;
    }

    void OnDisable()
    {
        EarthDetail_ClickOnGlobe.selectPreview -= clickController;
        EarthDetail_ClickOnGlobe.disablePreview -= disable;
        EarthDetail_SelectCountryInList.clickCountry -= disable;
        ClosePreviewPanelButtton.press -= disable;
        Esc.isESC -= disable;
    }

	// Use this for initialization
	void Start () {
        // GetChild throws if Aim has fewer than three children, and rotationController relies on
        // these fields, so the marker needs them before the first physics step.
        obj1 = Aim.transform.GetChild(0).gameObject;
        obj2 = Aim.transform.GetChild(1).gameObject;
        obj3 = Aim.transform.GetChild(2).gameObject;
	}

    void FixedUpdate()
    {
        rotationController();
    }
    void enable() {
        Aim.GetComponent<TweenAlpha>().duration = 0.05f;
        Aim.GetComponent<TweenAlpha>().PlayReverse();
    }

    void disable() {
        Aim.GetComponent<TweenAlpha>().duration = 0.2f;
        Aim.GetComponent<TweenAlpha>().PlayForward();
    }

    void rotationController() {
        // Inside FixedUpdate, Time.deltaTime equals the fixed step, so each speed is in degrees
        // per second; the middle child spins opposite the other two.
        obj1.transform.Rotate(new Vector3(0, 0, -1), Time.deltaTime * speed1);
        obj2.transform.Rotate(new Vector3(0, 0, 1), Time.deltaTime * speed2);
        obj3.transform.Rotate(new Vector3(0, 0, -1), Time.deltaTime * speed3);
    }

    void clickController(GameObject obj) {
        if (obj != null)
        {
            Aim.GetComponent<FollowTarget>().target = obj.transform;
            Aim.GetComponent<FollowTarget>().enabled = true;
            enable();
        }
        else { 
            Aim.GetComponent<FollowTarget>().enabled = false;
            Aim.GetComponent<FollowTarget>().target = null;
            disable();
        }
    }
}

/*
 * Plays an intro move for a stereo camera rig. mainCamera tweens along local z to 300 over 18
 * seconds with a cubic ease-out. From one second in, both eye cameras' fields of view ease towards
 * 60 until stopMove sets stop at 18 seconds.
 */
using System.Collections;
using UnityEngine;

public class Start_MoveController_vr : MonoBehaviour
{

    public GameObject mainCamera, caemra_l, caemra_r;
    bool stop;
	// Use this for initialization
	void Start () {
        move();
        StartCoroutine(fovController());
        StartCoroutine(stopMove());
	}


    void move() {

        LeanTween.moveLocalZ(mainCamera, 300,20).setEase(LeanTweenType.easeOutCubic).setTime(18f);
    }

    IEnumerator stopMove() {

        yield return new WaitForSeconds(18f);
        stop = true;
    }

    IEnumerator fovController() {

        var fov = 179f;
        yield return new WaitForSeconds(1f);
        while (fov > 60f) {

            var thisFov = caemra_l.GetComponent<Camera>().fieldOfView;
            caemra_l.GetComponent<Camera>().fieldOfView = Mathf.Lerp(thisFov, 60, Time.deltaTime / 5f);
            // The right eye is computed from the left eye's value, so both cameras keep an
            // identical field of view.
            caemra_r.GetComponent<Camera>().fieldOfView = Mathf.Lerp(thisFov, 60, Time.deltaTime / 5f);
            yield return new WaitForSeconds(0.01f);
            if (stop) {
                break;
            }
        }

    }
	
}

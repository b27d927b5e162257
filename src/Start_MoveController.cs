/*
 * Plays an intro camera move at start. The camera tweens along local z to 300 with a cubic
 * ease-out, and from one second in a coroutine narrows its field of view towards 60. After 18
 * seconds stopMove sets the shared stop flag, which ends the field-of-view loop. It would also end
 * the tilt loop in shakeZ, which leaves the camera level when it stops.
 */
using System;
using System.Collections;
using UnityEngine;

public class Start_MoveController : MonoBehaviour
{

    public GameObject mainCamera;
    bool stop;
	// Use this for initialization
	void Start () {
        move();
        StartCoroutine(fovController());
        StartCoroutine(stopMove());
	}


    void move() {

        // setTime(18f) replaces the 20-second duration, so the move ends together with stopMove's
        // 18-second wait.
        LeanTween.moveLocalZ(mainCamera, 300,20).setEase(LeanTweenType.easeOutCubic).setTime(18f);
    }


    IEnumerator shakeZ() {

        var time = 0f;
        while (true) {

            // Each cycle tilts the camera to a random z angle between 0 and 0.2°, then between 0
            // and -0.2°, each over 0.05 to 0.1 seconds.
            time = UnityEngine.Random.Range(0.05f,0.1f);
            yield return new WaitForSeconds(time);
            LeanTween.rotateZ(mainCamera, UnityEngine.Random.Range(0f, 0.2f), time);

            time = UnityEngine.Random.Range(0.05f, 0.1f);
            yield return new WaitForSeconds(time);
            LeanTween.rotateZ(mainCamera, UnityEngine.Random.Range(0f, -0.2f), time);
            if (stop) {
                yield return new WaitForSeconds(time);
                LeanTween.rotateZ(mainCamera, 0, time);
                break;
            }
        }   
                
    }

    IEnumerator stopMove() {

        yield return new WaitForSeconds(18f);
        stop = true;
    }

    IEnumerator fovController() {

        var fov = 179f;
        yield return new WaitForSeconds(1f);
        // fov is never changed, so only the stop flag ends this loop. At 60 fps the first step
        // moves 179 by 119 × 0.0033, down to about 178.6.
        while (fov > 60f) {

            var thisFov = mainCamera.GetComponent<Camera>().fieldOfView;
            mainCamera.GetComponent<Camera>().fieldOfView = Mathf.Lerp(thisFov, 60, Time.deltaTime / 5f);
            yield return new WaitForSeconds(0.01f);
            if (stop) {
                break;
            }
        }

    }
	
}

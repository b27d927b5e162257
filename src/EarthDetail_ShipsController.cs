/*
 * Picks a looping rotation route for an object by its name at startup and drives it with LeanTween
 * tweens paced by coroutine waits. Each step tweens either the object itself or its first child,
 * then waits as long as the tween lasts, so the steps run one after another instead of
 * overlapping. Ships 1 and 2 loop forever, swinging the parent about one axis and turning the
 * child half a turn between swings; ship 3 makes a single turn and stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EarthDetail_ShipsController : MonoBehaviour {
    void Start() {
        // Objects with any other name start no route and stay still.
        if (gameObject.name == "Ship1") {
            StartCoroutine(routeShip1());
        }
        else if (gameObject.name == "Ship2") {
            StartCoroutine(routeShip2());
        }
        else if (gameObject.name == "Ship3") {
            StartCoroutine(routeShip3());
        }
    }

    IEnumerator routeShip1() {
        while (true) {
            // Angles are re-read at the top of every pass, so each pass starts from where the last
            // tweens ended; each step changes just one axis and keeps the others.
            Vector3 angle = this.transform.localEulerAngles;
            Vector3 angleShip = this.transform.GetChild (0).gameObject.transform.localEulerAngles;
            angle.z = 55;
            LeanTween.rotateLocal (gameObject, angle, 500);
            yield return new WaitForSeconds (500);

            // The child turns half a turn about its y axis before the parent swings back to -80,
            // then turns back before the next pass.
            angleShip.y = 180;
            LeanTween.rotateLocal (this.transform.GetChild (0).gameObject, angleShip, 500);
            yield return new WaitForSeconds (500);

            angle.z = -80;
            LeanTween.rotateLocal (gameObject, angle, 500);
            yield return new WaitForSeconds (500);

            angleShip.y = 0;
            LeanTween.rotateLocal (this.transform.GetChild (0).gameObject, angleShip, 500);
            yield return new WaitForSeconds (500);
        }
    }

    /// <summary>
    /// Same four-step pattern as ship 1 with 300-second steps, swinging the parent on x between 36
    /// and 7 and turning the child on z.
    /// </summary>
    IEnumerator routeShip2() {
        while (true) {
            Vector3 angle = this.transform.localEulerAngles;
            Vector3 angleShip = this.transform.GetChild (0).gameObject.transform.localEulerAngles;
            angle.x = 36;
            LeanTween.rotateLocal (gameObject, angle, 300);
            yield return new WaitForSeconds (300);

            angleShip.z = 180;
            LeanTween.rotateLocal (this.transform.GetChild (0).gameObject, angleShip, 300);
            yield return new WaitForSeconds (300);

            angle.x = 7;
            LeanTween.rotateLocal (gameObject, angle, 300);
            yield return new WaitForSeconds (300);

            angleShip.z = 0;
            LeanTween.rotateLocal (this.transform.GetChild (0).gameObject, angleShip, 300);
            yield return new WaitForSeconds (300);
        }
    }

    /// <summary>
    /// Runs once: a single 500-second turn to x = 100, after which the coroutine ends and the
    /// object stays there.
    /// </summary>
    IEnumerator routeShip3() {
        Vector3 angle = this.transform.localEulerAngles;
        angle.x = 100;
        LeanTween.rotateLocal (gameObject, angle, 500);
        yield return new WaitForSeconds (500);
    }
}

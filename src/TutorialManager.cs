/*
 * Runs a timed loading screen. At start it enables the gyroscope and spins the load icon every
 * frame. After 7 seconds it fades the icon in, and 2 seconds later it starts loading the
 * earth_detail_vr scene asynchronously. When the static run event is raised, the second material
 * of obj fades towards white.
 */
using System.Collections;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public GameObject loadIcon, obj, label, rotationObj;
    Coroutine timer;
    bool isLoad;
    public delegate void Run();
    public static event Run run;
	void Start () {
	
        Input.gyro.enabled = true;
        StartCoroutine(gyroStatusManager());
        StartCoroutine(loadAnim());
	}

    private void OnEnable()
    {
        run += colorManager;
    }

    void colorManager()
    {
        StartCoroutine(lerpColor());
    }

    IEnumerator lerpColor()
    {

        var col = Color.white;
        while (true) {
            
            // Requires at least two materials on the renderer. At 60 fps each step covers about 8%
            // of the remaining gap.
            obj.GetComponent<SkinnedMeshRenderer>().materials[1].SetColor("_Color",
            Color.Lerp(obj.GetComponent<SkinnedMeshRenderer>().materials[1].color, col, Time.deltaTime * 5f));

            yield return null;

            // Unity's Color equality tolerates tiny differences, so the shrinking approach
            // eventually counts as equal and ends the loop.
            if (obj.GetComponent<SkinnedMeshRenderer>().materials[1].color == col) break;
        }
    }

    IEnumerator gyroStatusManager() {

        yield return new WaitForSeconds(7f);
        StartCoroutine(timerManager());
    }

    IEnumerator timerManager() {

        alphaOn();
        yield return new WaitForSeconds(2f);
        // Called two seconds after the fade-in starts, so the icon is visible before loading
        // begins.
        Application.LoadLevelAsync("earth_detail_vr");
        
    }
    void alphaOn()
    {
        loadIcon.GetComponent<TweenAlpha>().PlayForward();
    }
    void alphaOff()
    {
        loadIcon.GetComponent<TweenAlpha>().PlayReverse();
    }
    IEnumerator loadAnim()
    {
        while (true)
        {
            loadIcon.gameObject.transform.Rotate(new Vector3(0, 0, 10f), Time.deltaTime * 50f);
            yield return null;
        }
    }
}

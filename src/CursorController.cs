/*
 * Each time the globe's cursorActive event fires, the cursor moves to the clicked screen point and
 * pulses with tweens, and it spins the whole time. Subscribing in OnEnable and unsubscribing in
 * OnDisable keeps the handler detached while the component is inactive.
 */
using UnityEngine;
using System.Collections;

public class CursorController : MonoBehaviour
{
	public GameObject cursor;
	public GameObject camera;
	public float speed = 10f;


	void OnEnable () {
		EarthDetail_ClickOnGlobe.cursorActive += positionController;
	}

	void OnDisable () {
		EarthDetail_ClickOnGlobe.cursorActive -= positionController;
	}
	

	void Update () {
		rotationCursor();
	}


	private void positionController () {
		// Converts the mouse position through the assigned camera to place the cursor in world
		// space.
		cursor.transform.position = camera.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);	

		StartCoroutine( animationsController() );
	}

	/// <summary>
	/// Runs about 0.6 seconds: scale plays forward, back, forward, back at 0.2 second steps, with
	/// alpha played forward at the start and reversed at the end.
	/// </summary>
	private IEnumerator animationsController () {
		float time = 0.2f;

		cursor.GetComponent<UIWidget>().color =  new Color(0f, 0.988235294117647f, 1f, 0f);

		cursor.GetComponent<TweenAlpha>().PlayForward();
		cursor.GetComponent<TweenScale>().PlayForward();
		yield return new WaitForSeconds(time);
		cursor.GetComponent<TweenScale>().PlayReverse();
		
		yield return new WaitForSeconds(time);
		cursor.GetComponent<TweenScale>().PlayForward();
		yield return new WaitForSeconds(time);
		cursor.GetComponent<TweenScale>().PlayReverse();
		cursor.GetComponent<TweenAlpha>().PlayReverse();
	}

	private void rotationCursor () {
		cursor.transform.Rotate(new Vector3(0f, 0f, 1f), Time.deltaTime * speed);
	}

}

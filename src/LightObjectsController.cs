/*
 * Needs at least four children. It spins them in alternating directions and cross-fades them in
 * pairs: children 0 and 1 fade out while 2 and 3 fade in over time seconds, then the reverse. A
 * full cycle lasts twice time, which is 4 s by default.
 */
using UnityEngine;
using System.Collections;

public class LightObjectsController : MonoBehaviour {

	public float speed = 10.0f;
	public float time = 2;

	void Start () 
	{
		StartCoroutine(animationsContoller());
	}

	void Update () 
	{
		rotation();
	}
	
	IEnumerator animationsContoller()
	{
		while (true)
		{
			LeanTween.alpha(transform.GetChild(0).gameObject, 0.0f, time);
			LeanTween.alpha(transform.GetChild(1).gameObject, 0.0f, time);
			LeanTween.alpha(transform.GetChild(2).gameObject, 0.5019608f, time);
			LeanTween.alpha(transform.GetChild(3).gameObject, 0.5019608f, time);
			// Each wait matches the tween duration, so a fade finishes before the opposite one
			// starts.
			yield return new WaitForSeconds(time);
			LeanTween.alpha(transform.GetChild(0).gameObject, 0.5019608f, time);
			LeanTween.alpha(transform.GetChild(1).gameObject, 0.5019608f, time);
			LeanTween.alpha(transform.GetChild(2).gameObject, 0.0f, time);
			LeanTween.alpha(transform.GetChild(3).gameObject, 0.0f, time);
			yield return new WaitForSeconds(time);
		}
	}
	
	void rotation()
	{
		// Rotation is speed degrees per second about z. With speed 10, each child turns 10 degrees
		// a second, children 0 and 2 one way and children 1 and 3 the other.
		transform.GetChild(0).transform.Rotate(new Vector3(0,0,1), Time.deltaTime *  speed);
		transform.GetChild(1).transform.Rotate(new Vector3(0,0,-1), Time.deltaTime *  speed);
		transform.GetChild(2).transform.Rotate(new Vector3(0,0,1), Time.deltaTime *  speed);
		transform.GetChild(3).transform.Rotate(new Vector3(0,0,-1), Time.deltaTime *  speed);
	}
}

/*
 * One second after start, plays the background's alpha tween forward.
 */
using UnityEngine;
using System.Collections;

public class VR_StartScene : MonoBehaviour
{
	public GameObject background;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		background.GetComponent<TweenAlpha>().PlayForward();
	}
}

/*
 * Every 30 seconds, pulses the button twice, scaling it to 0.8 and back over 0.2 s each, until it
 * is clicked.
 */
using UnityEngine;
using System.Collections;

public class GetProButton : MonoBehaviour 
{
	bool isClick;
	
	void Start () 
	{
		StartCoroutine(animation());
	}

	IEnumerator animation()
	{
		// isClick is checked only after a full cycle. A click during the 30-second wait therefore
		// still lets one more pulse play before the loop ends.
		while (!isClick)
		{
			yield return new WaitForSeconds(30);
			LeanTween.scale(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.2f);
			yield return new WaitForSeconds(0.2f);
			LeanTween.scale(gameObject, Vector3.one, 0.2f);
			yield return new WaitForSeconds(0.2f);
			LeanTween.scale(gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.2f);
			yield return new WaitForSeconds(0.2f);
			LeanTween.scale(gameObject, Vector3.one, 0.2f);
		}
	}

	void OnClick () 
	{
		click();
	}

	void click()
	{
		isClick = true;
	}
}

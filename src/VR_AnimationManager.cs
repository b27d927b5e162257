/*
 * Runs a fixed timeline on start. It poses the rotation object with a short animator burst, then
 * tweens its Y rotation through two half turns with the static sun shown. Two more half turns
 * follow with the dynamic sun, and the camera is lowered during the last one. Finally the static
 * sun returns and the animation plays again.
 */
using UnityEngine;

public class VR_AnimationManager : MonoBehaviour
{
	public GameObject mainCamera;
	public GameObject sunStatic;
	public GameObject sunDynamic;
	public GameObject rotationObj;

	void Start () 
	{
		Input.gyro.enabled = true;
		StartCoroutine(manager());
	}

	System.Collections.IEnumerator manager()
	{
		rotationObj.GetComponent<Animator>().enabled = true;
		rotationObj.GetComponent<Animator>().Play("Armature|LookAt");
		// The animator runs for 0.1 s and is disabled before the tweens start.
		yield return new WaitForSeconds(0.1f);
		rotationObj.GetComponent<Animator>().enabled = false;

		sunDynamic.SetActive(false);
		sunStatic.SetActive(true);
		// Each tween lasts 10 s and each wait matches it, so every turn begins as the previous one
		// ends.
		LeanTween.rotateY(rotationObj, 180, 10f);
		yield return new WaitForSeconds(10);
		
		LeanTween.rotateY(rotationObj, 360, 10f);
		yield return new WaitForSeconds(10);

		sunDynamic.SetActive(true);
		sunStatic.SetActive(false);
		LeanTween.rotateY(rotationObj, 180, 10f);
		yield return new WaitForSeconds(10);
		
		LeanTween.rotateY(rotationObj, 360, 10f);
		// This 15 s move starts with the final 10 s turn and keeps running for 5 s after the steps
		// below.
		LeanTween.moveLocalY(mainCamera, -1f, 15f);
		yield return new WaitForSeconds(10);

		sunDynamic.SetActive(false);
		sunStatic.SetActive(true);

		rotationObj.GetComponent<Animator>().enabled = true;
		rotationObj.GetComponent<Animator>().Play("Armature|LookAt");
	}
}

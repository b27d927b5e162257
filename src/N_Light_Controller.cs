/*
 * Spins two lights about y and randomly stretches them. The rotation speeds are in degrees per
 * second, start at 2 and -3, and are redrawn from -3 to 3 every 10 to 30 seconds.
 */
using UnityEngine;
using System.Collections;

public class N_Light_Controller : MonoBehaviour 
{
	public GameObject light1;
	public GameObject light2;
	float speed1 = 2;
	float speed2 = -3;
	
	void Start () 
	{
		StartCoroutine(scale(light1));
		StartCoroutine(scale(light2));
		StartCoroutine(rotation(light1));
		StartCoroutine(rotation(light2));
	}
	
	void Update () 
	{
		controllerRotation();
	}

	void controllerRotation()
	{
		light1.transform.Rotate(new Vector3(0,1,0), Time.deltaTime *  speed1);
		light2.transform.Rotate(new Vector3(0,1,0), Time.deltaTime *  speed2);
	}

	IEnumerator rotation(GameObject obj)
	{
		while(true)
		{
			// Two copies of this loop run, and each redraws both speeds, so the speeds change at
			// two independent random intervals.
			yield return new WaitForSeconds(Random.Range(10f,30f));
			speed1 = Random.Range(-3f,3f);
			speed2 = Random.Range(-3f,3f);
		}
	}

	IEnumerator scale(GameObject obj)
	{
		while (true)
		{
			float time = Random.Range(1f,6f);
			// Integer Random.Range excludes its upper bound, giving 0, 1 or 2. Waiting the tween
			// time lets each stretch finish before the next begins.
			switch (Random.Range(0,3)) 
			{
				case 0: 
					LeanTween.scaleX(obj, Random.Range(2f,3f),time);
					break;
				case 1: 
					LeanTween.scaleZ(obj, Random.Range(2f,3f),time);
					break;
				case 2: 
					LeanTween.scaleX(obj, Random.Range(2f,3f),time);
					LeanTween.scaleZ(obj, Random.Range(2f,3f),time);
					break;
			}
			yield return new WaitForSeconds(time);
		}			
	}
}

/*
 * Each physics step, tumbles every child around a fixed diagonal axis at speed degrees per second.
 */
using UnityEngine;

public class MeteorController : MonoBehaviour {
	
	public float speed = 5f;

	private int countMeteor;


	void Start () {
		// The count is taken once, so children added later are not rotated.
		countMeteor = transform.childCount;
	}
	

	void FixedUpdate () {
		rotation();
	}


	private void rotation () {

		for(int i=0; i<countMeteor; i++){
			transform.GetChild(i).transform.Rotate(new Vector3(5f, -5f, 5f), Time.deltaTime * speed);
		}

	}

}

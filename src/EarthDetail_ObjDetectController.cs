/*
 * Every physics step, sets this object's height from the zoom scroll bar. It keeps the x:y and z:y
 * ratios it had at start and subtracts widthDelta from z. A shorter target height applies at once,
 * and a taller one is reached slowly by Lerp. Its local z position is kept at half the new height.
 */
using UnityEngine;

public class EarthDetail_ObjDetectController : MonoBehaviour {
    public float valueEdit = 0.55f;
	public float maxScale = 300;
	public float minScale = 65;
	public float defaultScale = 220;
	
	public float widthDelta;
	
	public GameObject scroll;

	float x;
    float z;
	// Use this for initialization
	void Start () {
		Vector3 scale = gameObject.transform.localScale;
		// The ratios are taken once, so later changes to the scale in the editor are not picked
		// up.
		x = (scale.x / scale.y);
		z = (scale.z / scale.y);
	}
	
	void FixedUpdate () {
		controll();
	}

	void controll(){
		Vector3 scale = gameObject.transform.localScale;
		
		Vector3 position = gameObject.transform.localPosition;
		
		// x uses the height before this step's new value, so width follows height one step behind,
		// while z uses the new height.
		scale.x = x * scale.y;
		scale.y = scaling();
		scale.z = z * scale.y;
		scale.z = scale.z-widthDelta;
		float scale_y = gameObject.transform.localScale.y;
		if(scale_y > scale.y){
			gameObject.transform.localScale = new Vector3(scale.x, scale.y, scale.z);
		}else{
			gameObject.transform.localScale = new Vector3(scale.x, Mathf.Lerp(scale_y, scale.y, Time.deltaTime) , scale.z);
		}
		position.z = scale.y/2;
		gameObject.transform.localPosition = position;
	}
	
	/// <summary>
	/// At or below valueEdit the height is defaultScale. Above it the mapping is inverted: a value
	/// of 0.8 gives 235·0.8 + 65 = 253, and then 365 − 253 = 112. A value of 1 gives 65.
	/// </summary>
	float scaling(){
		float count = defaultScale;
		if(scroll.GetComponent<UIScrollBar>().value > valueEdit){
			
			count = (maxScale - minScale) * scroll.GetComponent<UIScrollBar>().value + minScale;
			count = (maxScale + minScale) - count;
			
		}
		return count;
	}
}

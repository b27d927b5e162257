/*
 * On click, sets blockOnFlag on the preview's rotation controller, then raises select with this
 * row's GameObject name. clickCountry is raised after that, so select handlers run first.
 */
using UnityEngine;

public class EarthDetail_SelectCountryInList : MonoBehaviour {

	public delegate void ClickCountry();
	public delegate void Select(string name);
	
	public static event ClickCountry clickCountry;
	public static event Select select;
	
	void OnClick()
	{
		click();
	}

	void click()
	{
		GameObject.Find("PreviewPanel/ClickPreview").GetComponent<ObjectsPreviewRotationController>().blockOnFlag = true;
		if (select != null)
			select(gameObject.name);
		if (clickCountry != null)
			clickCountry();
	}
}

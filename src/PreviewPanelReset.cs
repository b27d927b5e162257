/*
 * Moves target back to local y -180, keeping x and z, whenever a globe object or a list country is
 * selected. reset and reset_ differ only in the event signature they match.
 */
using UnityEngine;

public class PreviewPanelReset : MonoBehaviour 
{
	public GameObject target;

	void OnEnable()
	{
        EarthDetail_ClickOnGlobe.selectPreview += reset;
        EarthDetail_SelectCountryInList.clickCountry += reset_;
    }

	void OnDisable()
	{
        EarthDetail_ClickOnGlobe.selectPreview -= reset;
        EarthDetail_SelectCountryInList.clickCountry -= reset_;
    }

	void reset(GameObject obj)
	{
		Vector3 temp = target.transform.localPosition;
		temp.y = - 180;
		target.transform.localPosition = temp; 
	}

    void reset_()
    {
        Vector3 temp = target.transform.localPosition;
        temp.y = -180;
        target.transform.localPosition = temp;
    }
}

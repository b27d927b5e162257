/*
 * Fades a country's name label in when its collider enters this trigger and fades it out when the
 * collider leaves. The label is found by the country's own object name.
 */
using UnityEngine;

public class EarthDetail_LabelsVisibleControlller : MonoBehaviour {

    public GameObject Buildings;
    public GameObject ListBuildingsLabels;

    public GameObject Capitals;
    public GameObject ListCapitalsLabels;

    public GameObject Countries;
    public GameObject ListCountriesLabels;

	# region Base Functions
	void OnTriggerEnter (Collider col) {
		// Only colliders that are direct children of Countries count. Each one needs a child of
		// the same name under ListCountriesLabels that has a TweenAlpha.
		if(col.gameObject.transform.parent.gameObject == Countries){
			string nameCountry = col.gameObject.name;
			ListCountriesLabels.transform.FindChild(nameCountry).GetComponent<TweenAlpha>().PlayForward();
		}
	}

	void OnTriggerExit (Collider col) {
		if(col.gameObject.transform.parent.gameObject == Countries){
			string nameCountry = col.gameObject.name;
			ListCountriesLabels.transform.FindChild(nameCountry).GetComponent<TweenAlpha>().PlayReverse();
		}
	}
	# endregion
}

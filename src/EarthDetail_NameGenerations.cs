/*
 * Builds name labels that follow world objects on screen. Each label is a copy of a prefab placed
 * under a list object. It is named after its target and linked to the UI camera and the main
 * camera. Start builds the country labels. Buildings and capitals have matching builders that use
 * the plain label and the icon label prefabs.
 */
using UnityEngine;

public class EarthDetail_NameGenerations : MonoBehaviour {
    
    public GameObject label_icon;
    public GameObject label;
    
    public GameObject UICamera;
    public GameObject MainCamera;
    
    public GameObject Buildings;
    public GameObject ListBuildingsLabels;
    
    public GameObject Capitals;
    public GameObject ListCapitalsLabels;
    
    public GameObject Countries;
    public GameObject ListCountriesLabels;
    
	# region Base Functions
	void Start () {
        generationsCountries();
	}
	# endregion

	# region LocalFunction

    /// <summary>
    /// Each building label shows the building's object name as its text.
    /// </summary>
    void generationsBuildings()
    {
        GameObject parent = ListBuildingsLabels;
        for (int i = 0; i < Buildings.transform.childCount; i++)
        {
            GameObject obj = Instantiate(label) as GameObject;
            obj.name = Buildings.transform.GetChild(i).gameObject.name;
            // Scale, position and rotation are reset after parenting, so the copy fits the list
            // and not the prefab's own transform.
            obj.transform.parent = parent.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localEulerAngles = Vector3.zero;
            obj.GetComponent<FollowTarget>().target = Buildings.transform.GetChild(i).gameObject.transform;
            obj.GetComponent<FollowTarget>().uiCamera = UICamera.GetComponent<Camera>();
            obj.GetComponent<FollowTarget>().gameCamera = MainCamera.GetComponent<Camera>();
            obj.GetComponent<UILabel>().text = Buildings.transform.GetChild(i).gameObject.name;
        }

    }
    /// <summary>
    /// Capital labels use the label_icon prefab, and its FollowTarget targets the capital object.
    /// </summary>
    void generationsCapitals(){
        GameObject parent = ListCapitalsLabels;
        for (int i = 0; i < Capitals.transform.childCount; i++)
        {
            GameObject obj = Instantiate(label_icon) as GameObject;
            obj.name = Capitals.transform.GetChild(i).gameObject.name;
            obj.transform.parent = parent.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localEulerAngles = Vector3.zero;
            obj.GetComponent<FollowTarget>().target = Capitals.transform.GetChild(i).gameObject.transform;
            obj.GetComponent<FollowTarget>().uiCamera = UICamera.GetComponent<Camera>();
            obj.GetComponent<FollowTarget>().gameCamera = MainCamera.GetComponent<Camera>();
            obj.GetComponent<UILabel>().text = Capitals.transform.GetChild(i).gameObject.name;
        }
        
    }
    /// <summary>
    /// Country labels use FollowNameCountry and not FollowTarget. The label prefab must carry that
    /// component as well.
    /// </summary>
    void generationsCountries(){
        GameObject parent = ListCountriesLabels;
        for (int i = 0; i < Countries.transform.childCount; i++)
        {
            GameObject obj = Instantiate(label) as GameObject;
            obj.name = Countries.transform.GetChild(i).gameObject.name;
            obj.transform.parent = parent.transform;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localEulerAngles = Vector3.zero;
            obj.GetComponent<FollowNameCountry>().target = Countries.transform.GetChild(i).gameObject.transform;
            obj.GetComponent<FollowNameCountry>().uiCamera = UICamera.GetComponent<Camera>();
            obj.GetComponent<FollowNameCountry>().gameCamera = MainCamera.GetComponent<Camera>();
            // The text comes from ArrayWords.arrayCountries by index, so it relies on that array
            // being in the same order as the children of Countries.
            obj.GetComponent<UILabel>().text = ArrayWords.arrayCountries[i];
        }
    }
	#endregion

}

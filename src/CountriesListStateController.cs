/*
 * Moves the camera to a country picked from the list and marks that country in both country lists.
 * A pick arrives through the static select event and goes to searchIndexActive. That method finds
 * the row, highlights it and calls run, which raises stop and starts rotationController.
 * rotationController enlarges the picked label and aims the camera rig, while zoomController moves
 * the zoom bar at the same time. A press on the globe raises click, which reaches runStop: it
 * cancels the camera tween and sets stopActive, and every zoom loop checks that flag after each
 * frame.
 */
using UnityEngine;
using System.Collections;

public class CountriesListStateController : MonoBehaviour {
	public GameObject listNameCountries_GUI;
	public GameObject listNameCountries_scroll;
	private string nameCountry = string.Empty;
	private GameObject camera_traveling;
	private GameObject objSelectCountry;
	private GameObject scrollBar;
	private bool stopActive = false;
	public AudioClip tap;
	private GameObject oldLabelCountriesList;
	private GameObject oldLabelGUI;
	/// <summary>
	/// Raised with -1 at the start of each camera flight.
	/// </summary>
	public delegate void Stop(int isState);
	public static event Stop stop;
	/// <summary>
	/// растояние в котором отключается зуум еарты
	/// </summary>
	public float distanceZoomEnable = 200;
	private GameObject target;
	/// <summary>
	/// Handle of the running zoomController, kept so that the next pick can stop it.
	/// </summary>
	private Coroutine zoom;
    private int thisIndexPos;
    private int enterIndex;
    private int oldIndexCountry;
	# region Base Functions
	void OnEnable () {
		// Each subscription is to a static event, so it is removed on disable and a disabled
		// object gets no more calls.
		EarthDetail_ClickOnGlobe.click += runStop;
		EarthDetail_SelectCountryInList.select += searchIndexActive;
	}
	void OnDisable () {
		EarthDetail_ClickOnGlobe.click -= runStop;
		EarthDetail_SelectCountryInList.select -= searchIndexActive;
	}

	void Start () {
		scrollBar = GameObject.Find("ZoomElement/ZoomScroll");
		objSelectCountry = GameObject.Find("ObjSelectCountry");
		camera_traveling = GameObject.Find("Camera_traveling");
	}

	/// <summary>
	/// Every row must have at least three children, because child 2 holds the underline sprite. The
	/// loop resets all rows first, so only one row stays highlighted.
	/// </summary>
	void selectThis(GameObject obj){
		for (int i = 0; i < listNameCountries_scroll.transform.childCount; i++)
		{
			listNameCountries_scroll.transform.GetChild(i).transform.GetChild(2).gameObject.GetComponent<UISprite>().spriteName = "Line@2x";
		}
		obj.transform.GetChild(2).gameObject.GetComponent<UISprite>().spriteName = "Line@2x_select";
	}

	/// <summary>
	/// If no entry matches the name, index stays 0 and the first row is highlighted, but run still
	/// gets the unmatched name.
	/// </summary>
	void searchIndexActive(string name){
		int index = 0;
		var array = EarthDetail_SearchController.listCountriesSearchComplete;
		for(var i = 0; i < array.Count; i++){
			if(array[i].gameObject.name == name){
				index = i;
				break;
			}
		}
		thisIndexPos = index;
		selectThis(array[thisIndexPos].gameObject);
		run(name);
	}
	# endregion

	void run(string name){
		// The Earth stops turning while the camera flies to the picked country.
		if (stop != null) stop(-1);
		SoundPlayer.Play(tap);
		nameCountry = name;
		StartCoroutine(rotationController());
	}
	
	/// <summary>
	/// Setting stopActive makes the running zoom loop end after its current frame.
	/// </summary>
	void runStop(){
        try {
            LeanTween.cancel(camera_traveling);
        } catch (System.Exception) {
            
        }
		stopActive = true;
	}
	
	/// <summary>
	/// Puts the previously picked label back to size 30. The new pick is then set to 25.
	/// </summary>
	void labelsDefault(){
		if(oldLabelGUI != null){
			oldLabelGUI.GetComponent<UILabel>().fontSize = 30;	
		}
	}
	
	IEnumerator rotationController(){
		target = GameObject.Find("Countries/"+nameCountry);
		labelsDefault();
		// Both label lookups use the same name as the country object under "Countries", so the
		// three hierarchies must share child names.
		oldLabelGUI = listNameCountries_GUI.transform.FindChild(nameCountry).gameObject;
		oldLabelCountriesList = listNameCountries_scroll.transform.FindChild(nameCountry).gameObject;
		oldLabelGUI.GetComponent<UILabel>().fontSize = 25;
		LeanTween.cancel(camera_traveling);
		// objSelectCountry is placed on the country, and its euler angles are read again after the
		// wait as the rig's target rotation.
		objSelectCountry.transform.position = target.transform.position;
		
		stopActive = false;
		// A zoom still running from an earlier pick is stopped, or the two loops would hold the bar.
		if (zoom != null) StopCoroutine(zoom);
		zoom = StartCoroutine(zoomController());
		// The zoom coroutine gets 0.1 s head start before the rotation tween begins.
		yield return new WaitForSeconds(0.1f);
		
		Vector3 angle = objSelectCountry.transform.eulerAngles;
		// Each later setEase and setTime replaces the earlier one, so the tween ends up as
		// easeOutQuad over 1.5 s and not 3 s.
		LeanTween.rotate(camera_traveling, angle, 3).setEase(LeanTweenType.easeInQuad).setTime(1.5f).setEase(LeanTweenType.easeOutQuad).setTime(1.5f);
		
	}

	/// <summary>
	/// Far picks whose bar is above 0.8 first pull the bar down to 0.6 and then push it back to 1.
	/// Every other case only pushes the bar to 1. Each Lerp step moves at most 0.01. With deltaTime
	/// 0.02 the factor is 1, so a move from 0.9 to 0.6 takes about 30 frames. If stopActive ends
	/// the first loop, the second loop still runs one step before it also breaks.
	/// </summary>
	IEnumerator zoomController(){
		if(Vector3.Distance(camera_traveling.transform.FindChild("Main Camera").transform.position, target.transform.position) > distanceZoomEnable){
			if(scrollBar.GetComponent<UIScrollBar>().value > 0.8f){
				while(scrollBar.GetComponent<UIScrollBar>().value > 0.6f){
					float value = scrollBar.GetComponent<UIScrollBar>().value;
					value -= 0.01f;
					scrollBar.GetComponent<UIScrollBar>().value = Mathf.Lerp(scrollBar.GetComponent<UIScrollBar>().value, value, Time.deltaTime * 50);
					yield return null;
					if(stopActive) 
						break;
				}
				while(scrollBar.GetComponent<UIScrollBar>().value < 1){
					float value = scrollBar.GetComponent<UIScrollBar>().value;
					value += 0.01f;
					scrollBar.GetComponent<UIScrollBar>().value = Mathf.Lerp(scrollBar.GetComponent<UIScrollBar>().value, value, Time.deltaTime * 50);
					yield return null;
					if(stopActive) 
						break;
				}
			}else{
				while(scrollBar.GetComponent<UIScrollBar>().value < 1){
					float value = scrollBar.GetComponent<UIScrollBar>().value;
					value += 0.01f;
					scrollBar.GetComponent<UIScrollBar>().value = Mathf.Lerp(scrollBar.GetComponent<UIScrollBar>().value, value, Time.deltaTime * 50);
					yield return null;
					if(stopActive) 
						break;
				}
				
			}
		}else{
			while(scrollBar.GetComponent<UIScrollBar>().value < 1){
				float value = scrollBar.GetComponent<UIScrollBar>().value;
				value += 0.01f;
				scrollBar.GetComponent<UIScrollBar>().value = Mathf.Lerp(scrollBar.GetComponent<UIScrollBar>().value, value, Time.deltaTime * 50);
				yield return null;
				if(stopActive) 
					break;
			}
		}
	}
	
}

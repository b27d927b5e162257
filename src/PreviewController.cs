/*
 * Drives the detail view for what the user picks, either a 3D object clicked on the globe or a
 * country chosen from the list. Both paths first hide every preview under objectsPreview. They
 * then show the matching child, which is the model named like the clicked object or the Flag child
 * textured for the country. Next they load text from Resources, fill the heading and body labels,
 * and run infoPanelEnable to slide the controls away and raise the panel. The close button runs
 * infoPanelDisable, which reverses the tweens and hides the models again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreviewController : MonoBehaviour
{
    public GameObject timeElementsPanel;
    public GameObject rightButtonsPanel;
    public GameObject settingButton;
    public GameObject countriesListPanel;
    public GameObject countriesListBut;
    public GameObject listCountries;
    public AudioClip click;
    public GameObject postament;
    public GameObject previewPanelScrollView;
    public GameObject previewPanel;
    public GameObject clickBuildins, LightObjects;
    public GameObject objectsPreview;
    /// <summary>
    /// Replaced on each country selection by objectsPreview's child named Flag.
    /// </summary>
    public GameObject flag;
    public GameObject zoomIcon;
	private int countHelp;
    private float value;
	private static Dictionary<string, int> kg;
    public static bool globalControllBlock = false;

    /// <summary>
    /// The events are static, so OnDisable must remove these handlers or a disabled controller
    /// would still be called.
    /// </summary>
    void OnEnable()
    {
        EarthDetail_ClickOnGlobe.selectPreview+=clickObject;
        EarthDetail_SelectCountryInList.select+=clickCountry;
        ClosePreviewPanelButtton.press += disablePreview;
    }

    void OnDisable()
    {
        EarthDetail_ClickOnGlobe.selectPreview-=clickObject;
        EarthDetail_SelectCountryInList.select-=clickCountry;
        ClosePreviewPanelButtton.press -= disablePreview;
    }

    /// <summary>
    /// Makes visible and rotates the objectsPreview child named like the clicked object. If no such
    /// child exists, FindChild yields null and the exception is swallowed, while the text still
    /// loads.
    /// </summary>
    void clickObject(GameObject obj)
    {
        disableObjects();
        try 
        {
            postament.GetComponent<BuildingsRotation>().isRun = true;
            objectsPreview.transform.FindChild(obj.name).GetComponent<MeshRenderer>().enabled = true;
            objectsPreview.transform.FindChild(obj.name).GetComponent<BuildingsRotation>().isRun = true;
        }
        catch (System.Exception) { }
        LightObjects.SetActive(true);
        postament.SetActive(true);
        loadingBuilding(obj);
    }

    /// <summary>
    /// Activates the flag and sets the third material's texture from Textures/Flags/ plus the
    /// lowercased name, so "Brazil" loads Textures/Flags/brazil. Any failure is swallowed, and the
    /// text still loads.
    /// </summary>
    void clickCountry(string nameCountry)
    {
        disableObjects();
        try
        {
            postament.GetComponent<BuildingsRotation>().isRun = false;
            flag = objectsPreview.transform.FindChild("Flag").gameObject;
            flag.transform.GetChild(0).gameObject.SetActive(true);
            Texture texture = Resources.Load("Textures/Flags/" + nameCountry.ToLower()) as Texture;
            flag.transform.GetChild(0).transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials[2].mainTexture = texture;
        }
        catch (System.Exception) 
        { 
        }
        LightObjects.SetActive(false);
        postament.SetActive(false);
        loadingCountry(nameCountry);
    }

    void animFlag()
    {
        flag.transform.GetChild(0).transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().materials[2].SetTextureOffset("_DetailAlbedoMap", new Vector2(value, 0));
        value += 0.001f;
    }

    void Update()
    {
    }

    void disablePreview()
    {
        StartCoroutine(infoPanelDisable());
    }

    /// <summary>
    /// The side controls slide out, and 0.3 s later the panel rises to y 0. Each chained
    /// setTime(0.4f) replaces the duration argument, so every tween lasts 0.4 s, including the one
    /// given 6.
    /// </summary>
    IEnumerator infoPanelEnable()
    {
        SoundPlayer.Play(click);
        LeanTween.moveLocalX(rightButtonsPanel, 200f, 0.6f).setEase(LeanTweenType.easeInBack).setTime(0.4f);
        LeanTween.moveLocalX(settingButton, 150f, 0.6f).setEase(LeanTweenType.easeInBack).setTime(0.4f);
        LeanTween.moveLocalX(countriesListPanel, -1000, 0.6f).setEase(LeanTweenType.easeInBack).setTime(0.4f);
        LeanTween.moveLocalX(countriesListBut, -100, 0.6f).setEase(LeanTweenType.easeInBack).setTime(0.4f);
        LeanTween.moveLocalY(timeElementsPanel, 100, 0.6f).setEase(LeanTweenType.easeInBack).setTime(0.4f);
        yield return new WaitForSeconds(0.3f);
        LeanTween.moveLocalY(previewPanel, 0, 6).setEase(LeanTweenType.easeOutBack).setTime(0.4f); 
        previewPanelScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    /// <summary>
    /// The panel drops first, and the 0.4 s wait matches its tween, so the controls return only
    /// once it is out of view.
    /// </summary>
    IEnumerator infoPanelDisable()
    {
        SoundPlayer.Play(click);
        LeanTween.moveLocalY(previewPanel, -2200f, 0.6f).setEase(LeanTweenType.easeInBack).setTime(0.4f);
        yield return new WaitForSeconds(0.4f);
        LeanTween.moveLocalX(rightButtonsPanel, 0, 0.6f).setEase(LeanTweenType.easeOutBack).setTime(0.4f);
        LeanTween.moveLocalX(settingButton, -70, 0.6f).setEase(LeanTweenType.easeOutBack).setTime(0.4f);
        LeanTween.moveLocalX(countriesListBut, 70, 0.6f).setEase(LeanTweenType.easeOutBack).setTime(0.4f);
        LeanTween.moveLocalY(timeElementsPanel, -60, 0.6f).setEase(LeanTweenType.easeOutBack).setTime(0.4f);

        disableObjects();
    }

    /// <summary>
    /// Every child except Flag must carry both a MeshRenderer and a BuildingsRotation. Otherwise
    /// this throws uncaught and stops the loop.
    /// </summary>
    void disableObjects()
    {
        for (int i = 0; i < objectsPreview.transform.childCount; i++)
        {
            if (objectsPreview.transform.GetChild(i).gameObject.name == "Flag")
            {
                objectsPreview.transform.GetChild(i).transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                objectsPreview.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = false;
                objectsPreview.transform.GetChild(i).GetComponent<BuildingsRotation>().isRun = false;
            }
        }
        
    }

    /// <summary>
    /// Resources.Load returns null for a missing asset, so ToString throws and the catch
    /// substitutes the localized resultsNoData text.
    /// </summary>
    void loadingBuilding(GameObject obj)
    {
        string s = string.Empty;
        if (Words.GetLocalization() == "ZH")
        {
            try
            {
                s = Resources.Load("BuildingsContent/ZH/" + obj.name).ToString(); 
            }
            catch (System.Exception) 
            {
                s = Words.GetWords("resultsNoData");
                print("Нет контента для " + obj.name); 
            }
                               
        }
        else
        {
            try
            {
                s = Resources.Load("BuildingsContent/EN/" + obj.name).ToString(); 
            }
            catch (System.Exception)
            {
                s = Words.GetWords("resultsNoData");
                print("Нет контента для " + obj.name); 
            }                
        }
        string str = string.Empty;
        string[] arr01 = name.Split('_');
        for (int i = 0; i < arr01.Length; i++)
        {
            str += arr01[i] + " ";
        }
        string headStr = string.Empty;
        // The three Meteor models share the asteroid key. Any unlisted name is lowercased into the
        // key, so "Tower_01" looks up "tower_01".
        switch (obj.name)
        {
            case "Sputnic_03": 
                headStr = Words.GetWords("sputnic"); 
                break;
            case "Hull":
                headStr = Words.GetWords("hull"); 
                break;
                case "Tu_134": 
                headStr = Words.GetWords("air"); 
                break;
                case "Meteor_1":
                headStr = Words.GetWords("asteroid"); 
                break;
                case "Meteor_2":
                headStr = Words.GetWords("asteroid"); 
                break;
                case "Meteor_3":
                headStr = Words.GetWords("asteroid"); 
                break;
                case "Moon": headStr = Words.GetWords("moon"); break;
                case "Sun": headStr = Words.GetWords("sun"); break;
            case "UFO": headStr = Words.GetWords("ufo"); break;
            case "Ship_01": headStr = Words.GetWords("hopper_barge"); break;
            case "Ship_02": headStr = Words.GetWords("fishing_vessel"); break;
            case "Ship_03": headStr = Words.GetWords("motor_ship"); break;
            default: headStr = Words.GetWords(obj.name.ToLower()); break;
        }
        // The heading and body are written either way, but the panel opens only when the heading
        // is not "ERROR!".
        if (headStr != "ERROR!") StartCoroutine(infoPanelEnable());
        // GameObject.Find returns only active objects, so PreviewPanel/HeadLabel must be active
        // here.
        GameObject.Find("PreviewPanel/HeadLabel").GetComponent<UILabel>().text = headStr;        
        // "A\nB" becomes "     \n     A\n     B", which puts each line on its own indented row
        // under a blank first row.
        string[] arr02 = s.Split('\n');
        str = string.Empty;
        for (int i = 0; i < arr02.Length; i++)
        {
            str += "\n     " + arr02[i];
        }      
        previewPanelScrollView.transform.GetChild(0).transform.GetChild(0).GetComponent<UILabel>().text = "     " + str;
        previewPanelScrollView.GetComponent<UIScrollView>().ResetPosition();
    }

    void loadingCountry(string nameCountry)
    {
        string s = string.Empty;
        try
        {
            s = Resources.Load("CountiesContent/" + nameCountry).ToString();
        }
        catch (System.Exception)
        {
            s = Words.GetWords("resultsNoData");
            print("Нет контента для " + nameCountry);
        }
        StartCoroutine(infoPanelEnable());
        string str = string.Empty;
        string[] arr01 = name.Split('_');
        for (int i = 0; i < arr01.Length; i++)
        {
            str += arr01[i] + " ";
        }
        int temp = 0;
        // The heading is taken from arrayCountries at the index of the same-named list child, so
        // the array must follow the child order. With no match it falls back to entry 0.
        for (int i = 0; i < listCountries.transform.childCount; i++)
        {
            if (nameCountry == listCountries.transform.GetChild(i).gameObject.name)
            { 
                temp = i;
                break;
            }
        }
		GameObject.Find("PreviewPanel/HeadLabel").GetComponent<UILabel>().text = ArrayWords.arrayCountries[temp];
		string[] arr02 = s.Split('\n');
        str = string.Empty;
        for (int i = 0; i < arr02.Length; i++)
        {
            str += "\n     " + arr02[i];
        } 
        previewPanelScrollView.transform.GetChild(0).transform.GetChild(0).GetComponent<UILabel>().text = "     " + str;
        previewPanelScrollView.GetComponent<UIScrollView>().ResetPosition();
    }
}

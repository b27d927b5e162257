/*
 * Fills the scroll list with one row for each child of Countries. Each row is named after its
 * country object, shows a localized label and shows a flag sprite. Then the UIGrid is turned on to
 * lay the rows out.
 */
using UnityEngine;

public class EarthDetail_GenerationsListCountries : MonoBehaviour {
    public GameObject	item;
	public GameObject	scrollview;
	
	public GameObject	Countries;

	# region Base Function
	void Start () {
        generations();
	}
	# endregion

	# region LocalFunction 
        
	void generations(){
		GameObject obj = null;
		float y = 0;
		float x = 0;

        for (int i = 0; i < Countries.transform.childCount; i++)
        {
            string name = Countries.transform.GetChild(i).gameObject.name;
            // Each row's object name is set to the country name, which is the key that other
            // scripts use to find the row by name.
            obj = Instantiate(item) as GameObject;
			string [] word = name.Split('_'); 
			string str = string.Empty;
			for(var d = 0; d < word.Length; d++){
				str += word[d] + " ";
			}
			
			obj.name = name;
			
			// The label text comes from index i, so ArrayWords.arrayCountries must list countries
			// in the same order as the children of Countries and must have at least as many
			// entries.
			obj.transform.FindChild("Label").GetComponent<UILabel>().text = ArrayWords.arrayCountries[i];
			obj.transform.localPosition = new Vector3(-125, 0, 0);
			
			obj.transform.FindChild("Icon").GetComponent<UIWidget>().keepAspectRatio = UIWidget.AspectRatioSource.Free;
			obj.transform.FindChild("Icon").GetComponent<UIWidget>().width = 110;
			obj.transform.FindChild("Icon").GetComponent<UIWidget>().height = 70;
			
			try{
				// The sprite name is the lower-cased country name. An exception only prints a
				// path, and the row is still added.
				obj.transform.FindChild("Icon").GetComponent<UISprite>().spriteName = name.ToLower();
			}catch (System.Exception) { 
				print("Textures/Flags/"+name.ToLower());
            }

            obj.transform.parent = scrollview.transform.FindChild("UIGrid").transform;
            obj.transform.localScale = Vector3.one;
            // x and y stay 0, so every row starts at the same spot until the grid is enabled.
            obj.transform.localPosition = new Vector3(x, y, 0);
        }
        // The grid is enabled only after all rows exist, so it arranges them in one pass.
        // ResetPosition then returns the scroll view to its start.
        scrollview.transform.FindChild("UIGrid").GetComponent<UIGrid>().enabled = true;
        scrollview.GetComponent<UIScrollView>().ResetPosition();
	}
	#endregion

}

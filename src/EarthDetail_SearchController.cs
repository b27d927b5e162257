/*
 * Filters the rows of a scroll list by the text typed in the input label. A coroutine compares the
 * text with its previous value each frame. On a change, it parks every row off-screen, clears the
 * static list, then stacks the matching rows 185 units apart and adds each one to the list. If the
 * text is empty, it restores the full list instead. A second coroutine hides the header while the
 * input is focused.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EarthDetail_SearchController : MonoBehaviour {

	public delegate void SearthActive();
	
	public static event SearthActive searthActive;
	public static List<GameObject> listCountriesSearchComplete = new List<GameObject>();

	GameObject searchObj;
	
	public GameObject scrollView;
	public GameObject labelInput;
	public GameObject head;
	public GameObject LabelNotFound;
	
	float startHeight;
	float deltaHeight = 185;
	
	string oldStr = string.Empty;
	string newStr = string.Empty;

	void Start () 
	{
		// The rows are children of the first child of the assigned object. From here on,
		// scrollView means that child, and its parent is the object carrying the UIScrollView.
		scrollView = scrollView.transform.GetChild(0).gameObject;
		run();
	}

	void run()
	{
		StartCoroutine(search());
		StartCoroutine(clickSearch());
		defaultList();
	}
	
	IEnumerator search()
	{

		float height = startHeight;

		while (true)
		{

			height = startHeight;
		
			newStr = labelInput.GetComponent<UILabel>().text;
			
			// Work happens only when the text changes, so an unchanged query costs one comparison
			// per frame.
			if (newStr != oldStr)
			{
				oldStr = newStr;
				// Every row is first moved to x = -1000, so rows that do not match stay out of
				// view.
				startPos();
		
				if (newStr == string.Empty)
				{
					LabelNotFound.SetActive(false);
					defaultList();
				}
				else
				{
					bool isFound = false;
					
					for (int i = 0; i < scrollView.transform.childCount; i++)
					{
						string name = scrollView.transform.GetChild(i).transform.FindChild("Label").GetComponent<UILabel>().text;
					
						// The match is a case-insensitive substring test, so "an" matches "France"
						// and "Japan". With startHeight at 0, the first three matches sit at y 0,
						// -185 and -370, and searthActive fires once for each match.
						if (name.ToLower().Contains(newStr.ToLower()))
						{
							scrollView.transform.GetChild(i).gameObject.transform.localPosition = 
								new Vector3(0, height, 0);
							height -= deltaHeight;
							isFound = true;
							
							listCountriesSearchComplete.Add(scrollView.transform.GetChild(i).gameObject);
							
							if (searthActive != null)
							searthActive();
						}
					}
					
					if(isFound)
						LabelNotFound.SetActive(false);
					else
						LabelNotFound.SetActive(true);

					scrollView.transform.parent.GetComponent<UIScrollView>().ResetPosition();
				}
			}
			yield return null;
		}

	}
	
	IEnumerator clickSearch()
	{
		while (true)
		{
			// The header hides while the input has focus. It comes back only after focus is lost
			// and the value is empty, so a typed query keeps it hidden.
			if (labelInput.GetComponent<UIInput>().isSelected)
				head.SetActive(false);
	        else if ( labelInput.GetComponent<UIInput>().value == string.Empty)
	        	head.SetActive(true);
			yield return null;
		}
	}
	
	void startPos()
	{
		listCountriesSearchComplete.Clear();
		for (int i = 0; i < scrollView.transform.childCount; i++)
		{
			scrollView.transform.GetChild(i).transform.localPosition = new Vector3(-1000, 0, 0);
		}
		scrollView.transform.parent.GetComponent<UIScrollView>().ResetPosition();
	}
	
	void defaultList()
	{
		// The list is static: rows of an earlier load of the scene are dropped first.
		listCountriesSearchComplete.Clear();
		float height = startHeight;
		for (int i = 0; i < scrollView.transform.childCount; i++)
		{
			listCountriesSearchComplete.Add(scrollView.transform.GetChild(i).gameObject);
			
			scrollView.transform.GetChild(i).transform.localPosition = new Vector3(0, height, 0);
			height -= deltaHeight;
		}
		
		scrollView.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		if (searthActive != null)
			searthActive();
	}
}

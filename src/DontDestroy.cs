/*
 * Keeps its object across scene loads and holds the internet-warning panel.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour 
{
    public GameObject InternetPanel;
	void Awake () 
    {
        DontDestroyOnLoad(gameObject);
	}


}

using UnityEngine;

public class StateVisible : MonoBehaviour
{

    public bool enable;
	// Use this for initialization
	void Start () {
	    // Start always resets the flag, so any Inspector value is overwritten at runtime.
	    enable = false;
	}
	
}

using UnityEngine;

/// <summary>
/// This has empty Start and Update methods, so attaching it has no effect.
/// </summary>
public class ColTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

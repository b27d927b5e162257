/*
 * Shows a building's mesh only while its collider is inside this object's trigger, by toggling its
 * MeshRenderer on enter and exit.
 */
using UnityEngine;

public class EarthDetail_VisibleController : MonoBehaviour {
	
    void OnTriggerEnter (Collider col) {
        // Only colliders whose parent is named Buildings are toggled; anything else passing
        // through is ignored.
        if (col.gameObject.transform.parent.gameObject.name == "Buildings")
            col.gameObject.GetComponent<MeshRenderer> ().enabled = true;
    }

    void OnTriggerExit (Collider col) {
        if (col.gameObject.transform.parent.gameObject.name == "Buildings")
            col.gameObject.GetComponent<MeshRenderer> ().enabled = false;
    }
}

/*
 * Turns NGUI press and release on the globe into static events. A press always raises click. A
 * release within 10 pixels of the press counts as a tap and casts a ray from the press point. If
 * the ray hits an object that is not one of the named helper colliders, that object becomes the
 * selected preview. If the ray misses, the cursor and preview events are raised.
 */
using UnityEngine;

public class EarthDetail_ClickOnGlobe : MonoBehaviour {
    public GameObject camera;

    Vector3 runPos;
    Vector3 endPos;

    public delegate void Click();
    public static event Click click;

    public delegate void SelectPreview(GameObject building);
    public static event SelectPreview selectPreview;

    public delegate void DisablePreview();
    public static event DisablePreview disablePreview;

    public delegate void CursorActive();
    public static event CursorActive cursorActive;

    void OnPress(bool isDown)
    {
        if (isDown == true) {
            runPos = Input.mousePosition;
            if (click != null)
                click();
        }else{
            endPos = Input.mousePosition;
            // Converting to Vector2 drops z, so only screen x and y decide whether the gesture is
            // a tap or a drag.
            if(Vector2.Distance(runPos, endPos) < 10){
                Ray ray = camera.GetComponent<Camera>().ScreenPointToRay(runPos);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit, 10000f))
                {
                    // These named colliders are skipped, so hits on them select nothing.
                    if (hit.collider.name != "VisibleControllerNameCounties"
                        && hit.collider.name != "VisibleControllerBuildings"
                        && hit.collider.name != "ColliderPoint"
                        && hit.collider.name != "Levels"
                        && selectPreview != null)
                    {
                        // The preview rotation controller is unblocked before selectPreview runs.
                        GameObject.Find("PreviewPanel/ClickPreview").GetComponent<ObjectsPreviewRotationController>().blockOnFlag = false;
                        selectPreview(hit.collider.gameObject);
                    }
                    
                }
                else
                {
                    if (cursorActive != null)
                        cursorActive();
                    if (disablePreview != null)
                        disablePreview();
                }
            }
        }
    }
}

/*
 * Lays out text as one letter object per character on a horizontal arc, each letter turned to face
 * centerSphere. It runs in edit mode as well as play mode. Every Update compares the public
 * settings with private copies. Changed text destroys all children and instantiates new letters, a
 * changed width, shadow or range repositions the existing children, and a changed size rescales
 * them. Repositioning pairs child x-1 with arc slot x, so the children must be the generated
 * letters in order.
 */
using System;
using UnityEngine;

[ExecuteInEditMode]
public class TextController_ : MonoBehaviour {

	public String text = String.Empty;
    String text_ = String.Empty;

    public float size_X = 1f;
    float size_X_ = 1f;
    
    public GameObject letterPrefab, centerSphere;
    public float range = 2f;
    float range_ = 2f;

    int countLetter, countLetter_;

    char[] letters;

    [Range(1, 350)]
    public float widthText;
    float widthText_;

    [Range(0, 1)]
    public float sizeText;
    float sizeText_;

    public int maxLine = 1;

    int maxLine_ = 1;

    public bool shadow = false;
    bool shadow_= false;

    public Color color;


    void editController() {

        
        if (text != text_) {
            text_ = text;
            clear();
            init();
            generation(false);
        }
        // This check runs after the text rebuild, so new letters exist before they are moved.
        if (widthText != widthText_ || shadow != shadow_ || range != range_) {
            widthText_ = widthText;
            shadow_ = shadow;
            range_ = range;
            generation(true);
        }

        if (sizeText != sizeText_ || size_X != size_X_) {
            sizeText_ = sizeText;
            size_X_ = size_X;
            sizeController();
        }
        
    }

    void sizeController() {


        for (int i = transform.childCount, x = 0; x < i; x++) {

            // The scale is uniform, so sizeText 0.5 with size_X 2 gives a scale of 1.
            transform.GetChild(x).gameObject.transform.localScale = new Vector3(sizeText*size_X, sizeText*size_X, sizeText*size_X);
        }
    }

    void init() {

        letters = text.ToCharArray();
        countLetter = letters.Length;
       
    }

    

    /// <summary>
    /// With false, letters are instantiated and given their characters. With true, existing
    /// children are only moved.
    /// </summary>
    void generation(bool parameters) {

        // Rotation is zeroed so positions are computed in an unrotated frame. Restoring it
        // afterwards turns the parented letters with the object.
        var angle_ = transform.localEulerAngles;
        transform.localEulerAngles = Vector3.zero;

        var pos = transform.position;

        var widthT = widthText * Mathf.Deg2Rad;
        
        for (int x = 1; x <= countLetter; x++) {

            // The arc is divided evenly. With widthText 180 and 4 letters, the slots lie at 45°,
            // 90°, 135° and 180°, at distance range in the x-z plane.
            float z = transform.position.z + Mathf.Cos(widthT / countLetter * x) * range;
            float a = transform.position.x + Mathf.Sin(widthT / countLetter * x) * range;
            pos.x = a;
            pos.z = z;

            GameObject letter_clone = null;
            if (!parameters) letter_clone = Instantiate(letterPrefab, pos, Quaternion.identity) as GameObject;
            else letter_clone = transform.GetChild(x-1).gameObject;
            // Characters are placed in reverse, so the first arc slot holds the last character.
            if (!parameters) letter_clone.GetComponent<TextMesh>().text = letters[countLetter - x].ToString();
            else letter_clone.transform.position = pos;
            letter_clone.transform.LookAt(centerSphere.transform);
            letter_clone.transform.parent = gameObject.transform;
        }

        transform.localEulerAngles = angle_;

        sizeController();

        
    }

    void clear() {

        
        var ChildCount = transform.childCount;
        // Destroying a child immediately shifts later children down, so one pass can leave some
        // behind. The loop repeats, reading the count afresh, until none remain, and exceptions
        // from DestroyImmediate are swallowed.
        while(ChildCount != 0){

            ChildCount = transform.childCount;
            for (int i = 0; i < ChildCount; i++) {
                try {
                    DestroyImmediate(transform.GetChild(i).gameObject, true);
                }
                catch (Exception) {

                }
            }
        }

    }

	// Update is called once per frame
	void Update () {
	    editController();
	}
}

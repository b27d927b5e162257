/*
 * Shows a country's name label while that country's collider is inside this trigger. The label is
 * the child of ListNameCountries named like the entering collider's parent object. On entry its
 * FollowNameCountry component is switched on and its alpha tween played in reverse. On exit both
 * steps are undone.
 */
using UnityEngine;

public class VisibleControllerNameCounties : MonoBehaviour
{
    public GameObject ListNameCountries;

    void OnTriggerEnter(Collider col)
    { 
        var countScript = ListNameCountries.transform.FindChild(col.gameObject.transform.parent.gameObject.name).gameObject;
        countScript.GetComponent<FollowNameCountry>().enabled = true;
        countScript.GetComponent<TweenAlpha>().PlayReverse();
    }

    void OnTriggerExit(Collider col)
    {
        var countScript = ListNameCountries.transform.FindChild(col.gameObject.transform.parent.gameObject.name).gameObject;
        countScript.GetComponent<FollowNameCountry>().enabled = false;
        countScript.GetComponent<TweenAlpha>().PlayForward();
    }
}

/*
 * Click handler that fires IAP.CloseMessage, then hides its parent panel.
 */
using UnityEngine;

public class CloseMessageBut : MonoBehaviour 
{
    void OnClick()
    {
        close();
    }

    void close()
    {
        if (IAP.CloseMessage != null) IAP.CloseMessage();
        transform.parent.gameObject.SetActive(false);
    }
}

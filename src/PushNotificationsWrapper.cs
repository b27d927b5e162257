/*
 * lastPushNoteText looks up a wrapper in the scene and caches what GetLastPushNote returns.
 * GetLastPushNote returns null, so the cache stays empty and each read repeats the
 * FindObjectOfType search. Update performs such a read every frame.
 */
using UnityEngine;

public class PushNotificationsWrapper : MonoBehaviour
{
    private static string _lastPushNoteText = null;
    public static string lastPushNoteText
    {
        get
        {
            if (_lastPushNoteText == null)
            {
                PushNotificationsWrapper pusherWrapper = FindObjectOfType<PushNotificationsWrapper>();
                if (pusherWrapper != null)
                {
                    _lastPushNoteText = pusherWrapper.GetLastPushNote();
                }
            }
            return _lastPushNoteText;
        }
    }

    public bool test = false;
    private string helpToInit;
    public int Hours = 12;

    void Awake()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (test)
            {
                
            }
        }
    }

    private string GetLastPushNote() { return null; }
   

    void Update()
    {
        helpToInit = lastPushNoteText;
    }
}

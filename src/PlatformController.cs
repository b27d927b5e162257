using UnityEngine;

/// <summary>
/// "desktop" on Windows, macOS and Linux (player or editor), "mobile" everywhere else.
/// </summary>
public static class PlatformController
{
    public static string platform
    {
        get
        {
            switch (Application.platform)
            {
                case RuntimePlatform.WindowsPlayer:
                case RuntimePlatform.WindowsEditor:
                case RuntimePlatform.OSXPlayer:
                case RuntimePlatform.OSXEditor:
                case RuntimePlatform.LinuxPlayer:
                case RuntimePlatform.LinuxEditor:
                    return "desktop";
                default:
                    return "mobile";
            }
        }
    }
}

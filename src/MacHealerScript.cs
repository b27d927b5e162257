/*
 * Holds screen-resolution and fullscreen options for editing in the inspector, and runs in edit
 * mode too. Start keeps its GameObject alive across scene loads. It also offers boolean helpers
 * backed by PlayerPrefs and a debug dump of the settings.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MacHealerScript : MonoBehaviour
{
	[Header("Разрешение экрана:")]

	public bool movePicture;

	[HideInInspector]
	public int lastScreenWidth;

	[HideInInspector]
	public int lastScreenHeight;

	public int resX = 500;
	public int resY = 800;

	[Header("Если истина, то приложение не перейдет в полноэкранный режим:")]
	public bool shallCheckFullscreen;

	[Header("Если истина, то приложение всегда будет в полноэкранном режиме:")]
	public bool alwaysFullscreen;

	[Header("Проверка соотношения разрешений:")]
	public bool shallCheckResolution;

	[Header("Проверка соотношения разрешений LateUpdate:")]
	public bool checkInLateUpdate;

	[Header("Соотношение разрешений:")]
	public float koef = 0.5f;

	[Header("запуск как run in background, потом вернуть в обычный:")]
	public bool runInBackgroundInFirst;

	public bool showImage;

	void Start () 
	{
		DontDestroyOnLoad (this);
	}

	void SetBool(string inName, bool val)
	{
		// Booleans are stored as 10 or -10. GetBool treats only exactly 10 as true, so a missing
		// key (read as 0) or any other value counts as false.
		PlayerPrefs.SetInt (inName, val ? 10 : -10);
	}

	bool GetBool(string inName)
	{
		return PlayerPrefs.GetInt (inName) == 10;
	}

	public void ShowSettings()
	{
		Debug.Log ("Check resolution = " + shallCheckResolution);
		Debug.Log ("Check Fullscreen = " + shallCheckFullscreen);
		Debug.Log ("always Fullscreen = " + alwaysFullscreen);
		Debug.Log ("resX = " + resX);
		Debug.Log ("resY = " + resY);
	}

	void OnGUI()
	{
		// The 1×1 button lies wholly above and to the left of the screen origin, spanning -10 to
		// -9 on both axes.
		if(GUI.Button(new Rect(-10f, -10f, 1f, 1f), string.Empty)){
			Debug.Log ("IMPOSSIBLE!!!");
		}
	}

	void Update()
	{
	}
	
	void LateUpdate()
	{
	}
	
	public void SaveSettings()
	{
	}

	public void LoadSettings()
	{
	}
}

/*
 * Caps the frame rate at 60, clamps the level's four main textures and plays an intro. After one
 * second, the intro disables zoom, fades the background and moves the camera to local z -1100,
 * then re-enables zoom.
 */
using UnityEngine;
using System.Collections;

public class RunLevel : MonoBehaviour {

	Shader shader;
	public GameObject level;
	public EarthDetail_ZoomController zoomController;
	public GameObject camera;
	public GameObject background;
	
	void Awake () 
	{
		Profiler.maxNumberOfSamplesPerFrame = -1;
		Application.targetFrameRate = 60;
	}

	void Start () 
	{
		StartCoroutine(run());
		TextureSettings();
		try
		{
			GameObject _MusicPlayer = GameObject.Find("MusicPlayer");
			// The catch covers a scene with no MusicPlayer or no filter on it.
			_MusicPlayer.GetComponent<AudioLowPassFilter>().enabled = false;
		}
		catch(System.Exception) {}
		
	}
	
	IEnumerator run()
	{
		yield return new WaitForSeconds(1);	
		zoomController.enabled = false;
		float time = 3;
		background.GetComponent<TweenAlpha>().PlayForward();
		// setTime(2) replaces the 3-second duration, so the move ends 3 s after start while zoom
		// returns at 4 s.
		LeanTween.moveLocalZ(camera, -1100,time).setEase(LeanTweenType.easeOutQuad).setTime(2);
		yield return new WaitForSeconds(time);
		zoomController.enabled = true;
	}
	
	void TextureSettings()
	{
		Texture tex = null;
		for (int i = 0; i < 4; i++)
		{
			// Textures _MainTex0 to _MainTex3 are read from the shared material, so the change
			// reaches every renderer using it.
			tex = level.GetComponent<MeshRenderer>().sharedMaterial.GetTexture("_MainTex" + i);
			tex.wrapMode = TextureWrapMode.Clamp;
			level.GetComponent<MeshRenderer>().sharedMaterial.SetTexture("_MainTex" + i, tex);
		}
	}
}

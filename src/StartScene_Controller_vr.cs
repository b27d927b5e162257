/*
 * Runs the same start-screen intro, input race and fade as the non-VR controller, but enables
 * Start_MoveController_vr and loads the "earth_detail_vr" scene. run and clickController share
 * isLoad and block: input first sets isLoad, so run skips its ending; reaching the ending first
 * sets block, so input is ignored from then on. Update rotates the progress icon every frame and
 * lowers the music once stopMusic is true.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class StartScene_Controller_vr : MonoBehaviour {
	
	private bool isLoad = false;
	private bool stopMusic = false;
	
	private bool block = false;
	
	public GameObject earth;
	public GameObject musicPlayer;
	public GameObject progressIcon;
	
	[Header("TweenEffect")]
	public GameObject black;
	public GameObject logo;
	public GameObject labelPresents;
	public GameObject labelName;
	
	public float speed = 1;
	
	void Start () {
		StartCoroutine(run());
		StartCoroutine (clickController());
	}
	IEnumerator clickController(){
		
		// Touches and Space are not checked during the first 2 seconds.
		yield return new WaitForSeconds(2);
		
		while(true){


			if(!isLoad && !block){
				if(Input.touchCount != 0 || Input.GetKey(KeyCode.Space)){
					isLoad = true;
					stopMusic = true;
					
					black.GetComponent<TweenAlpha>().PlayReverse();
					yield return new WaitForSeconds(1);
					labelName.GetComponent<TweenAlpha>().PlayForward();
					yield return new WaitForSeconds(0.5f);
					progressIcon.GetComponent<TweenAlpha>().PlayForward();
					StartCoroutine(load());
				}
			}
			
			yield return null;
		}
	}
	
	void audioController(){
		if(stopMusic){
			// Lerp with t = deltaTime*2 removes a fixed fraction of the volume each frame, so the
			// fade is gradual and never hits exactly zero.
			musicPlayer.GetComponent<AudioSource>().volume = Mathf.Lerp(musicPlayer.GetComponent<AudioSource>().volume, 0, Time.deltaTime * 2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		progressIconRotation ();
		audioController();
	}
	
	void progressIconRotation(){
		// The angle scales with deltaTime, giving 15 degrees per second about the z axis.
		progressIcon.transform.Rotate(new Vector3(0,0,5),Time.deltaTime * 15);
	}
	IEnumerator load(){
		AsyncOperation async= Application.LoadLevelAsync ("earth_detail_vr");
		if(isLoad){
			musicPlayer.GetComponent<AudioSource>().Stop();
		}
		yield return async;
	}
	IEnumerator moveEarth(){
		
		// LeanTween slides the earth to local x 1000 over 30 seconds.
		LeanTween.moveLocalX (earth,1000,30);
		yield return new WaitForSeconds(0);
	}
	IEnumerator rotationEarth(){
		
		while(true){
			earth.transform.Rotate(new Vector3(0,0,5),Time.deltaTime * speed);
			// Resumes on the first frame after 0.01 s, so speed acts as degrees per second.
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	
	/// <summary>
	/// Differs from run by fading the logo and presents label together and by loading with no
	/// isLoad check and no block.
	/// </summary>
	IEnumerator run_(){
		GetComponent<Start_MoveController_vr>().enabled = true;
		
		yield return new WaitForSeconds(2);
		black.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(2);
		logo.GetComponent<TweenAlpha>().PlayForward();
		labelPresents.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(3);
		logo.GetComponent<TweenAlpha>().PlayReverse();
		labelPresents.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(4);
		labelName.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(3);
		black.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(2);
		progressIcon.GetComponent<TweenAlpha>().PlayForward();
		StartCoroutine(load());
	}
	
	
	IEnumerator run(){
		GetComponent<Start_MoveController_vr>().enabled = true;
		
		yield return new WaitForSeconds(2);
		black.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(2);
		logo.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(3);
		logo.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(2);
		labelPresents.GetComponent<TweenAlpha>().PlayForward();
		yield return new WaitForSeconds(2);
		labelPresents.GetComponent<TweenAlpha>().PlayReverse();
		yield return new WaitForSeconds(4);
		
		// At this point 15 seconds have passed since start; if no input arrived, run takes over
		// the load.
		if(!isLoad){
			// 阻塞CLICK界面加载次数
			block = true;
			
			labelName.GetComponent<TweenAlpha>().PlayForward();
			yield return new WaitForSeconds(3);
			black.GetComponent<TweenAlpha>().PlayReverse();
			yield return new WaitForSeconds(2);
			progressIcon.GetComponent<TweenAlpha>().PlayForward();
			StartCoroutine(load());
		}
		
	}
}

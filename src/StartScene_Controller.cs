/*
 * Plays a timed intro on the start screen, then loads the "earth_detail" scene asynchronously. The
 * load starts when the intro ends, or earlier if the player touches the screen or holds Space.
 * Start launches two coroutines that race through shared flags: clickController sets isLoad on
 * input, and run sets block once it reaches its last stage, so whichever comes first shuts the
 * other out. Update spins the progress icon and fades the music once stopMusic is set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class StartScene_Controller : MonoBehaviour {

	/// <summary>
	/// Set only by the input path; it makes run skip its own load and makes load stop the music.
	/// </summary>
	private bool isLoad = false;
	private bool stopMusic = false;

	/// <summary>
	/// Set by run before its final fade, so input can no longer start a second load.
	/// </summary>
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

		yield return new WaitForSeconds(2);

		while(true){


			if(!isLoad && !block){
				// A held touch counts like a tap, and isLoad keeps it to one load.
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
			// Each frame moves the volume a deltaTime*2 fraction toward zero, about 3.3% per frame
			// at 60 fps, so it nears silence without reaching it.
			musicPlayer.GetComponent<AudioSource>().volume = Mathf.Lerp(musicPlayer.GetComponent<AudioSource>().volume, 0, Time.deltaTime * 2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		progressIconRotation ();
		audioController();
	}

	void progressIconRotation(){
		progressIcon.transform.Rotate(new Vector3(0,0,5),Time.deltaTime * 15);
	}
	IEnumerator load(){
		AsyncOperation async= Application.LoadLevelAsync ("earth_detail");
		// In the timeout path isLoad is false, so the music keeps playing at full volume while the
		// scene loads.
		if(isLoad){
			musicPlayer.GetComponent<AudioSource>().Stop();
		}
		yield return async;
	}
	IEnumerator moveEarth(){

		LeanTween.moveLocalX (earth,1000,30);
		yield return new WaitForSeconds(0);
	}
	IEnumerator rotationEarth(){

		while(true){
			earth.transform.Rotate(new Vector3(0,0,5),Time.deltaTime * speed);
			yield return new WaitForSeconds(0.01f);
		}
	}


	IEnumerator run_(){
		GetComponent<Start_MoveController>().enabled = true;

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
		GetComponent<Start_MoveController>().enabled = true;
		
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

		// Reached 15 seconds after start (2+2+3+2+2+4).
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

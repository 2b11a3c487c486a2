/*
 * Drives a goat that walks a loop of targets. After runAfterSeconds it switches to the run clip
 * and runSpeed, and it plays its sound once after baaAfterSeconds. GoatHit runs the death sequence
 * only once. It disables the collider, hides heliPlayer, moves the audio listener to deadCam and
 * places deadCam above and beside the goat. After the death clip's length it sets GameManager's
 * IsGameOver. Update does nothing once the goat is hit or while paused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class MyGoatScript : MonoBehaviour {

	public AnimationClip walkAnim;
	public AnimationClip idleAnim;
	public AnimationClip runAnim;
	public AnimationClip dieAnim;

	public GameObject heliPlayer;
	public GameObject deadCam;
	public Camera asActionCam;

	public AudioClip goatSound;

	AnimationClip currAnim;
	float localSpeed;
	public float walkSpeed = 1.5f;
	public float runSpeed = 3f;
	public float minDistance = 1f;
	public float runAfterSeconds = 12f;
	public float baaAfterSeconds = 12f;
	public Transform []targets;
	int targetIndex;
	bool isHit;
	bool isPaused;

	void Start () {
		currAnim = walkAnim;
		localSpeed = walkSpeed;
		targetIndex = 0;	
		StartCoroutine(RunAfterSeconds(runAfterSeconds));
		StartCoroutine(GoatBaaAfterSeconds(baaAfterSeconds));
	}
	
	void Update () {
		if (isHit || isPaused) {
			return;
		}
		float localDistnce = (localSpeed * Time.deltaTime);
		animation.Play (currAnim.name);
		transform.LookAt (targets[targetIndex]);
		
		if (Vector3.Distance (transform.position, targets[targetIndex].position) <= minDistance) {
			// Idle is set only for the frame that reaches a target; the next frame walks again.
			currAnim = idleAnim;
			targetIndex = (targetIndex + 1) % targets.Length;
		} else {
			transform.position = Vector3.MoveTowards (transform.position, targets[targetIndex].position, localDistnce);
			currAnim = walkAnim;
		}
	}

	void OnPauseGame() {
		isPaused = true;
	}
	
	void OnResumeGame() {
		isPaused = false;
	}

	IEnumerator GoatBaaAfterSeconds(float seconds) {
		yield return new WaitForSeconds(seconds);
		audio.PlayOneShot(goatSound, 0.7f);
	}

	IEnumerator RunAfterSeconds(float seconds) {
		yield return new WaitForSeconds(seconds);
		// Replaces walkAnim itself, so every later walking frame plays the run clip.
		walkAnim = runAnim;
		localSpeed = runSpeed;
	}

	IEnumerator WaittToDie(float seconds) {
		yield return new WaitForSeconds(seconds);
		GameObject gameobj = GameObject.Find ("GameManager");
		GameManagerScript script = gameobj.GetComponent<GameManagerScript> ();
		script.IsGameOver = true;
	}

	public void GoatHit() {
		// Guards against repeated hits restarting the death sequence.
		if (isHit) {
			return;
		}
		isHit = true;
		audio.PlayOneShot (goatSound, 1f);
		currAnim = dieAnim;
		animation.Play (currAnim.name);
		collider.enabled = false;
		// Waits exactly one play of the death clip before declaring game over.
		StartCoroutine(WaittToDie(currAnim.length));
		heliPlayer.SetActive (false);
		asActionCam.GetComponent<AudioListener>().enabled = false;
		deadCam.SetActive (true);
		// Placed 3 units up and 5 along +z from the goat, then turned to face it.
		deadCam.transform.position = new Vector3(transform.position.x, transform.position.y + 3f, transform.position.z + 5f);
		deadCam.transform.LookAt (transform);
	}

}

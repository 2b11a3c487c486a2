/*
 * Drives a bear that chases target: each frame it faces the target and moves toward it, and within
 * minDistance it switches to the attack clip and calls the hit method matching the target's tag.
 * Start launches two timed coroutines, one that roars and one that switches to running. BearHit
 * ends all of this.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(AudioSource))]
public class BearScript : MonoBehaviour {
	public AnimationClip roarAnim;
	public AnimationClip walkAnim;
	public AnimationClip idleAnim;
	public AnimationClip runAnim;
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;
	
	/// <summary>
	/// Clip that BearMove plays each frame, set to attackAnim in range and walkAnim otherwise.
	/// </summary>
	AnimationClip currAnim;
	
	public AudioClip roarSound;
	public AudioClip attackSound;
	public AudioClip dieSound;
	
	public Transform target;
	
	public float walkSpeed=1.5f;
	public float runSpeed=4.0f;

	/// <summary>
	/// Starts at walkSpeed and becomes runSpeed once RunAfterSeconds finishes.
	/// </summary>
	float localSpeed;
	public float minDistance=1.0f;

	bool isHit;
	public float runAfterSeconds;
	public float roarAfterSeconds;

	bool paused;
	
	// Use this for initialization
	void Start () {
		paused=false;
		currAnim=walkAnim;
		localSpeed=walkSpeed;
		StartCoroutine(BearRoarAfterSeconds(roarAfterSeconds));
		StartCoroutine(RunAfterSeconds(runAfterSeconds));
	}

	// Update is called once per frame
	void Update () {
		// Movement halts while the roar clip plays, after BearHit, and while paused.
		if (isHit || animation.IsPlaying(roarAnim.name) || paused) {
			return;
		}
		BearMove();
	}

	void OnPauseGame(){
		paused=true;
	}
	void OnResumeGame(){
		paused=false;
	}
	IEnumerator BearRoarAfterSeconds(float seconds){
		yield return new WaitForSeconds(seconds);
		audio.PlayOneShot(roarSound,0.7f);
		transform.animation.wrapMode=WrapMode.Once;
		transform.animation.Play(roarAnim.name);
	}
	IEnumerator RunAfterSeconds(float seconds){
		yield return new WaitForSeconds(seconds);
		// Replacing walkAnim means the approach branch of BearMove plays the run clip from here
		// on.
		walkAnim=runAnim;
		localSpeed=runSpeed;
	}
	void BearMove(){
		float localMove=localSpeed*Time.deltaTime;
		transform.animation.Play(currAnim.name);
		transform.LookAt(target);
		if (Vector3.Distance(transform.position,target.position)<=minDistance) {
			//attack animation
			currAnim=attackAnim;
			// MyPlayOneShot uses audio.Play, so this check keeps the attack sound from restarting
			// every frame in range.
			if (!audio.isPlaying) {
				MyPlayOneShot(attackSound,0.7f);
			}
			//Message 
			GameObject go=target.gameObject;
			// Runs on every frame in range, so the target's hit method is called repeatedly.
			switch (go.tag) {
			case "Goat":
				MyGoatScript goatScript=go.GetComponent<MyGoatScript>();
				goatScript.GoatHit();
				break;
			case "Stag":
				StagScript stagScrit=go.GetComponent<StagScript>();
				stagScrit.StagHit();
				break;
			case "Sheep":
				SheepScript sheepScript=go.GetComponent<SheepScript>();
				sheepScript.SheepHit();
				break;
			}
		}else{
			transform.position=Vector3.MoveTowards(transform.position,target.position,localMove);
			currAnim=walkAnim;
		}
	}

	public void BearHit(){
		isHit=true;
		audio.PlayOneShot(dieSound,1.0f);
		currAnim=dieAnim;
		transform.animation.Play(currAnim.name);
		Destroy(gameObject,3);
		// With the collider off, the dying bear can't be hit again during the three second delay.
		collider.enabled=false;
	}

	public void MyPlayOneShot(AudioClip clip,float volume){
		audio.clip=clip;
		audio.volume=volume;
		audio.Play();
	}
}

/*
 * Moves a lion straight toward target and attacks once within minDistance. A coroutine plays a
 * roar after roarAfterSeconds, and movement halts while the roar clip plays. Another coroutine
 * switches to the run clip and runSpeed after runAfterSeconds. LionHit plays the death, disables
 * the collider and removes the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class LionScript : MonoBehaviour {

	public AnimationClip roarAnim;
	public AnimationClip walkAnim;
	public AnimationClip idleAnim;
	public AnimationClip runAnim;
	public AnimationClip attackAnim;
	public AnimationClip dieAnim;

	private AnimationClip currAnim;

	public AudioClip roarSound;
	public AudioClip attackSound;
	public AudioClip dieSound;

	public Transform target;

	public float walkSpeed = 1.5f;
	public float runSpeed = 4f;
	public float minDistance = 1f;

	private float localSpeed;

	private bool isHit;

	public float runAfterSeconds;
	public float roarAfterSeconds;

	bool paused;

	void  Start () 
	{
		paused = false;
		currAnim = walkAnim;
		localSpeed = walkSpeed;

		StartCoroutine(LionRoarAfterSeconds(roarAfterSeconds));
		StartCoroutine(RunAfterSeconds(runAfterSeconds));
	}
	
	void  Update () 
	{
		// While the roar clip plays the lion stands still; once hit, it never moves again.
		if(isHit || animation.IsPlaying(roarAnim.name) || paused)
			return;


		LionMove();
	}

	void OnPauseGame ()
	{
		paused = true;
	}
	
	void OnResumeGame ()
	{
		paused = false;
	}

	IEnumerator LionRoarAfterSeconds(float seconds)
	{
		yield return new WaitForSeconds(seconds);

		audio.PlayOneShot(roarSound, 0.7f);
		// Once wrap mode lets the roar end, so IsPlaying turns false and movement resumes.
		transform.animation.wrapMode = WrapMode.Once;
		transform.animation.Play(roarAnim.name);
	}

	IEnumerator RunAfterSeconds(float seconds)
	{
		yield return new WaitForSeconds(seconds);

		// LionMove plays walkAnim while out of range, so from here it plays the run clip at
		// runSpeed.
		walkAnim = runAnim;
		localSpeed = runSpeed;
	}

	void LionMove()
	{
		float distCovered = (localSpeed) * Time.deltaTime;
		
		transform.animation.Play(currAnim.name);
		
		
		transform.LookAt(target);
		
		// While in range this branch runs every frame and calls the target's hit method each time.
		// The target's tag chooses the script, and any other tag gets no hit.
		if( Vector3.Distance(transform.position, target.position) <= minDistance)
		{
			currAnim = attackAnim;
			
			// MyPlayOneShot sets audio.clip and plays it, so isPlaying stays true for as long as
			// the attack sound lasts and the sound is not restarted each frame.
			if(!audio.isPlaying)
				MyPlayOneShot(attackSound, 0.7f);
			
			GameObject goat = target.gameObject;
			
			switch(goat.tag)
					{
					case "Goat":
				MyGoatScript gscript = goat.GetComponent<MyGoatScript>();
							gscript.GoatHit();
						break;

					case "Stag":
				StagScript sscript = goat.GetComponent<StagScript>();
							sscript.StagHit();
						break;

					case "Sheep":
				SheepScript shscript = goat.GetComponent<SheepScript>();
							shscript.SheepHit();
						break;
					
					}
		}
		
		else
		{
			transform.position = Vector3.MoveTowards(transform.position, target.position, distCovered);
			currAnim = walkAnim;
		}
	}
	
	public void LionHit()
	{
		isHit =true;
		audio.PlayOneShot(dieSound, 1.0f);
		
		currAnim = dieAnim;
		
		transform.animation.Play(currAnim.name);
		
		// The object is removed 3 seconds later, which leaves time for the die clip; disabling the
		// collider stops further hits in the meantime.
		Destroy(gameObject, 3.0f);
		
		collider.enabled = false;
	}

	public void MyPlayOneShot(AudioClip clip, float volume)
	{
		audio.clip = clip;
		audio.volume = volume;
		audio.Play();
	}
}

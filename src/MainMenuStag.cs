/*
 * Walks a decorative stag in a loop through the targets at walkSpeed with its walk animation.
 * Within minDistance of a target it moves on to the next, wrapping at the end, and a
 * self-restarting coroutine plays its sound every soundAfterSeconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuStag : MonoBehaviour {
	float localSpeed;
	public float walkSpeed = 1.5f;
	public float minDistance = 1f;
	public AudioClip stagSound;
	public float soundAfterSeconds = 12f;
	AnimationClip currAnim;
	
	public Transform []targets;
	int targetIndex;
	
	void Start () {
		localSpeed = walkSpeed;
		targetIndex = 0;	
		StartCoroutine(StagSoundAfterSeconds(soundAfterSeconds));
	}
	
	void Update () {
	
		float localDistnce = (localSpeed * Time.deltaTime);
		animation.Play ("walk");
		transform.LookAt (targets[targetIndex]);
		
		if (Vector3.Distance (transform.position, targets[targetIndex].position) <= minDistance) {
			// Reaching a target costs one frame with no movement before heading to the next.
			targetIndex = (targetIndex + 1) % targets.Length;
		} else {
			transform.position = Vector3.MoveTowards (transform.position, targets[targetIndex].position, localDistnce);
		}
	}

	IEnumerator StagSoundAfterSeconds(float seconds) {
		yield return new WaitForSeconds(seconds);
		audio.PlayOneShot(stagSound, 0.7f);
		// Re-reads soundAfterSeconds, so a change takes effect on the following cycle.
		StartCoroutine(StagSoundAfterSeconds(soundAfterSeconds));
	}
}

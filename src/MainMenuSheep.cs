/*
 * Walks a decorative sheep in a loop through the targets at walkSpeed, playing its walk animation
 * every frame. Within minDistance of a target it switches to the next one, and a self-restarting
 * coroutine plays its sound every baaAfterSeconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainMenuSheep : MonoBehaviour {
	float localSpeed;
	public float walkSpeed = 1.5f;
	public float minDistance = 1f;
	public AudioClip sheepSound;
	public float baaAfterSeconds = 12f;
	AnimationClip currAnim;
	
	public Transform []targets;
	int targetIndex;
	
	void Start () {
		localSpeed = walkSpeed;
		targetIndex = 0;	
		StartCoroutine(SheepBaaAfterSeconds(baaAfterSeconds));
	}
	
	void Update () {
	
		float localDistnce = (localSpeed * Time.deltaTime);
		animation.Play ("walk");
		transform.LookAt (targets[targetIndex]);
		
		if (Vector3.Distance (transform.position, targets[targetIndex].position) <= minDistance) {
			// The switch uses up that frame without moving; the modulo wraps from the last target
			// back to the first.
			targetIndex = (targetIndex + 1) % targets.Length;
		} else {
			transform.position = Vector3.MoveTowards (transform.position, targets[targetIndex].position, localDistnce);
		}
	}

	IEnumerator SheepBaaAfterSeconds(float seconds) {
		yield return new WaitForSeconds(seconds);
		audio.PlayOneShot(sheepSound, 0.7f);
		// Reads the field afresh, so a changed interval applies from the next cycle.
		StartCoroutine(SheepBaaAfterSeconds(baaAfterSeconds));
	}
}

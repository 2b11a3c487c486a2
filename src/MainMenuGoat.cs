/*
 * Walks a menu goat from target to target in an endless loop and plays its sound every
 * baaAfterSeconds through a coroutine that restarts itself.
 */
using UnityEngine;
using System.Collections;

public class MainMenuGoat : MonoBehaviour {

	private AnimationClip currAnim;
	
	public Transform[] targets;
	private int targetIndex;
	
	public float walkSpeed = 1.5f;
	public float minDistance = 1f;

	public float baaAfterSeconds =12.0f;
	
	private float localSpeed;

	public AudioClip goatSound;

	
	void  Start () 
	{
		localSpeed = walkSpeed;
		targetIndex = 0;

		StartCoroutine(GoatBaaAfterSeconds(baaAfterSeconds));
	}
	
	void  Update () 
	{
		float distCovered = (localSpeed) * Time.deltaTime;
		
		transform.animation.Play("walk");
		
		
		transform.LookAt(targets[targetIndex]);
		
		if( Vector3.Distance(transform.position, targets[targetIndex].position) <= minDistance)
		{
			// Moves on to the next target and wraps to the first; with 3 targets, index 2 becomes
			// 0. targets needs at least one entry.
			targetIndex = (targetIndex +1) % targets.Length;
		}
		
		else
		{
			transform.position = Vector3.MoveTowards(transform.position, targets[targetIndex].position, distCovered);
			
		}

	}

	IEnumerator GoatBaaAfterSeconds(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		
		audio.PlayOneShot(goatSound, 0.7f);

		// Starting itself again makes the sound repeat every baaAfterSeconds.
		StartCoroutine(GoatBaaAfterSeconds(baaAfterSeconds));
	}


}

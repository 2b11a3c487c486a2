/*
 * Walks a goat model toward position1 with its rigidbody, then idles once within posDistance of
 * it. After runAfterSeconds a coroutine swaps in the run clip and speed, and setting isHit plays
 * the die clip once. While paused by the broadcast messages, Update does nothing.
 */
using UnityEngine;
using System.Collections;

public class GoatScript : MonoBehaviour {

	public Transform position1;
	public Transform model;
	public AnimationClip walkAnim;
	public AnimationClip idleAnim;
	public AnimationClip runAnim;
	public AnimationClip dieAnim;

	private AnimationClip currAnim;

	public float walkSpeed = 1.5f;
	public float runSpeed = 3f;
	public float posDistance = 1f;
	public float runAfterSeconds = 8.0f;

	private float localSpeed;

	private bool isDead = false;
	[HideInInspector]
	public bool isHit = false;

	bool isPaused;

	void  Start () 
	{
		localSpeed = walkSpeed;

		Debug.Log("wait start");


		StartCoroutine(Wait(runAfterSeconds));


		Debug.Log("This gets called after starting the Coroutine");
	}
	
	void  Update () 
	{
		if(isPaused)
			return;

		if(!isHit && !isDead)
		{
			GoatMove();
		}

		else if(isHit && !isDead)
		{
			GoatHit();
		}

		else
		{
			GoatDead();
		}
	}

	void OnPauseGame()
	{
		isPaused = true;
	}

	void OnResumeGame()
	{
		isPaused = false;
	}

	IEnumerator Wait(float seconds) 
	{


		Debug.Log("waiting");

		yield return new WaitForSeconds(seconds);

		Debug.Log("wait end");

		// Replacing walkAnim makes GoatMove play the run clip from now on.
		walkAnim = runAnim;
		localSpeed = runSpeed;
		currAnim = runAnim;
	}

	void GoatMove()
	{
		// Within posDistance the goat stops and idles. localSpeed then stays 0 unless Wait
		// finishes afterwards and sets runSpeed.
		if (Vector3.Distance (model.position, position1.position) <= posDistance) 
		{
			localSpeed = 0;
			model.animation.Play(idleAnim.name);
			
		} 
		
		else 
		{
			model.rotation = Quaternion.Slerp( model.rotation, Quaternion.LookRotation( position1.position - model.position ), Time.deltaTime * 9 );
			// Keeps only the yaw, so the goat stays upright even when position1 is higher or lower
			// than it.
			model.eulerAngles = new Vector3( 0, model.eulerAngles.y, 0 );
			
			Vector3 forward =  model.TransformDirection(0, 0, localSpeed );
			
			rigidbody.MovePosition(rigidbody.position + forward * Time.deltaTime);
			
			model.animation.Play (walkAnim.name);

		}
	}

	void GoatHit()
	{
		model.animation.Play(dieAnim.name);
		// Marking it dead sends later frames to the empty GoatDead, so the die clip is started
		// only once.
		isDead = true;
	}

	void GoatDead()
	{

	}


}

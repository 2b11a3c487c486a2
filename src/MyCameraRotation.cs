/*
 * Moves a camera around target. While positionAcheived is true it orbits at rotationSpeed degrees
 * per second about the vertical axis through target. When the flag is false it picks a move
 * routine each frame from GameManager's currWave. On arrival that routine sets the flag and
 * activates gunHanddle.CurrentGun. OnPauseGame and OnResumeGame freeze and resume Update.
 */
using UnityEngine;

public class MyCameraRotation : MonoBehaviour {

	public Transform target;
	public float rotationSpeed = 5f;
	bool isPaused;

	public Transform helipos1;
	
	private float positionMoveSpeed = 8;
	[HideInInspector]
	public bool positionAcheived;

	public GunHanddle gunHanddle;

	private void Awake()
	{
		positionMoveSpeed = 8;
		positionAcheived = true;
	}

	void Update () {
		if (isPaused) {
			return;
		}
		if (positionAcheived) {
			HeliMoveNormal();
		} else {
			// Looked up by name on every frame of a move. A wave outside 1 to 4 matches no case,
			// so the flag stays false and the camera stays put.
			GameManagerScript gameManager = GameObject.Find ("GameManager").GetComponent<GameManagerScript>();
			switch (gameManager.currWave) {
			case 1:
				HeliMoveToStartingPosition();
				break;
			case 2:
				HeliMoveToPosition2();
				break;
			case 3:
				HeliMoveToPosition3();
				break;
			case 4:
				HeliMoveToPosition4();
				break;
			}
		}
	}
	
	void OnPauseGame() {
		isPaused = true;
	}
	
	void OnResumeGame() {
		isPaused = false;
	}
	
	/// <summary>
	/// Rotates the offset from the pivot and adds the pivot back. For example, point (10,0,0) about
	/// the origin by Euler(0,90,0) gives (0,0,-10).
	/// </summary>
	public static Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot,Quaternion angle)  
	{    
		return angle * (point - pivot) + pivot;
	}

	void HeliMoveNormal() {
		this.transform.LookAt (target);
		// The negative angle gives a steady orbit in one direction, scaled by deltaTime so it runs
		// in degrees per second.
		this.transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, -1 * rotationSpeed * Time.deltaTime, 0));
	}

	void HeliMoveToStartingPosition() {
		this.transform.LookAt (target);
		// Arrival means within 1 unit; before that, the camera moves in a straight line at
		// positionMoveSpeed units per second.
		if ((Vector3.Distance (transform.position, helipos1.position) <= 1)) {
			print("position1 acheived");
			positionAcheived = true;
			gunHanddle.CurrentGun.SetActive(true);
		} else {
			transform.position = Vector3.MoveTowards(transform.position, helipos1.position, positionMoveSpeed * Time.deltaTime);
		}
	}
	
	void HeliMoveToPosition1() {
		this.transform.LookAt (target);
		
		// Arrival needs the truncated x values to match and the camera to be on the near-z side of
		// target. Truncation toward zero makes the band around 0 two units wide. Until arrival the
		// camera orbits, with the direction chosen by which side of target's x it is on.
		if ((int) transform.position.x == (int) target.position.x)
		{
			if (transform.position.z < target.position.z) {
				print("position1 acheived");
				positionAcheived = true;
				gunHanddle.CurrentGun.SetActive(true);
				return;
			}
		}
		if (transform.position.x > target.position.x) {
			transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, 1 * positionMoveSpeed * Time.deltaTime, 0));
		} else {
			transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, -1 * positionMoveSpeed * Time.deltaTime, 0));
		}
	}
	
	void HeliMoveToPosition2() {
		this.transform.LookAt (target);
		
		
		// Here the axes swap: the z values must match after truncation, and the camera must lie on
		// the greater-x side.
		if ((int) transform.position.z == (int) target.position.z)
		{
			if (transform.position.x > target.position.x) {
				print("position2 acheived");
				positionAcheived = true;
				gunHanddle.CurrentGun.SetActive(true);
				return;
			}
		}
		if (transform.position.z > target.position.z) {
			transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, 1 * positionMoveSpeed * Time.deltaTime, 0));
		}else {
			transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, -1 * positionMoveSpeed * Time.deltaTime, 0));
		}
	}
	
	void HeliMoveToPosition3() {
		this.transform.LookAt (target);
		
		// Arrival needs the truncated x values to match and the camera to be beyond target in z.
		if ((int) transform.position.x == (int) target.position.x)
		{
			if (transform.position.z > target.position.z) {
				print("position3 acheived");
				positionAcheived = true;
				gunHanddle.CurrentGun.SetActive(true);
				return;
			}
		}
		if (transform.position.x < target.position.x) {
			transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, 1 * positionMoveSpeed * Time.deltaTime, 0));
		} else {
			transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, -1 * positionMoveSpeed * Time.deltaTime, 0));
		}
	}
	
	void HeliMoveToPosition4() {
		this.transform.LookAt (target);
		
		
		// Arrival needs the truncated z values to match and the camera to be on the lesser-x side.
		if ((int) transform.position.z == (int) target.position.z)
		{
			if (transform.position.x < target.position.x) {
				print("position4 acheived");
				positionAcheived = true;
				gunHanddle.CurrentGun.SetActive(true);
				return;
			}
		}
		if (transform.position.z < target.position.z) {
			transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, 1 * positionMoveSpeed * Time.deltaTime, 0));
		}else {
			transform.position = RotatePointAroundPivot (transform.position, target.position, Quaternion.Euler (0, -1 * positionMoveSpeed * Time.deltaTime, 0));
		}
	}
}

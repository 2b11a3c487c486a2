using UnityEngine;

/// <summary>
/// The stage view's camera: it circles the animal shown, camTarget, looking at it.
/// </summary>
public class CameraRotate : MonoBehaviour {

	public Transform camTarget;
	public float rotationSpeed = 20f;

	void Update () {
		transform.LookAt (camTarget);
		transform.position = MyCameraRotation.RotatePointAroundPivot (transform.position, camTarget.position, Quaternion.Euler (0, rotationSpeed * Time.deltaTime, 0));
	}
}

using UnityEngine;

/// <summary>
/// Turns the helicopter camera by a finger's drag: across turns it left and right, up and down
/// tilts it, relative to where the helicopter points it.
/// </summary>
public class FPSController : MonoBehaviour {

	/// <summary>Degrees turned per pixel dragged.</summary>
	public float sensitivity = 0.09f;
	float yaw, pitch;

	public void Aim (Vector2 direction) {
		yaw += direction.x * sensitivity;
		pitch -= direction.y * sensitivity;
		transform.localRotation = Quaternion.Euler (pitch, yaw, 0);
	}
}

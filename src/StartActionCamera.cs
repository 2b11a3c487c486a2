using UnityEngine;

/// <summary>
/// The flyover camera shown at each wave's start; while active it looks at the wave's predator.
/// </summary>
public class StartActionCamera : MonoBehaviour {

	public Transform[] targets;

	void Update () {
		transform.LookAt (targets[0]);
	}
}

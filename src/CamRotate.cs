using UnityEngine;

public class CamRotate : MonoBehaviour {
	public float rotationSpeed = 5f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime, so the speed is in degrees per second.
		transform.Rotate (0, rotationSpeed * Time.deltaTime, 0);
	}
}

using UnityEngine;

/// <summary>
/// The gun on the helicopter's camera: shoots along the camera's line of sight and zooms the view.
/// </summary>
public class GunHanddle : MonoBehaviour {

	/// <summary>The gun's model; the wave flow hides it while the helicopter is away.</summary>
	public GameObject CurrentGun;

	public float normalFieldOfView = 60f;
	public float zoomFieldOfView = 20f;
	bool isZoomed;

	/// <summary>
	/// A wolf or bear (BearScript) or a lion hit is killed and counted on the GameManager; a
	/// GoatScript animal hit dies uncounted; anything else, or nothing, is a miss.
	/// </summary>
	public void Shoot () {
		RaycastHit hit;
		if (!Physics.Raycast (transform.position, transform.forward, out hit))
			return;
		BearScript bear = hit.collider.GetComponent<BearScript> ();
		LionScript lion = hit.collider.GetComponent<LionScript> ();
		GoatScript goat = hit.collider.GetComponent<GoatScript> ();
		if (bear != null)
			bear.BearHit ();
		else if (lion != null)
			lion.LionHit ();
		else {
			if (goat != null)
				goat.isHit = true;
			return;
		}
		GameObject.Find ("GameManager").GetComponent<GameManagerScript> ().kills++;
	}

	/// <summary>Switches the camera between its normal and its zoomed field of view.</summary>
	public void Zoom () {
		isZoomed = !isZoomed;
		GetComponent<Camera> ().fieldOfView = isZoomed ? zoomFieldOfView : normalFieldOfView;
	}
}

using UnityEngine;

/// <summary>
/// The stag, prey of stage 2: the goat's behaviour under the tag Stag.
/// </summary>
public class StagScript : MyGoatScript {

	public void StagHit () {
		GoatHit ();
	}
}

using UnityEngine;

/// <summary>
/// The sheep, prey of stage 3: the goat's behaviour under the tag Sheep.
/// </summary>
public class SheepScript : MyGoatScript {

	public void SheepHit () {
		GoatHit ();
	}
}

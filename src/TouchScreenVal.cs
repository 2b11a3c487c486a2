using UnityEngine;

/// <summary>
/// An area of the screen in touch coordinates (y up) and what the fingers do in it this frame.
/// </summary>
public class TouchScreenVal {

	Rect area;

	public TouchScreenVal (Rect area) {
		this.area = area;
	}

	/// <summary>How far the fingers moving in the area went this frame; nothing when not enabled.</summary>
	public Vector2 OnDragDirection (bool isEnabled) {
		Vector2 direction = new Vector2 (0, 0);
		foreach (Touch touch in Input.touches) {
			if (isEnabled && touch.phase == TouchPhase.Moved && area.Contains (touch.position))
				direction = new Vector2 (direction.x + touch.deltaPosition.x, direction.y + touch.deltaPosition.y);
		}
		return direction;
	}

	/// <summary>A finger came down in the area: fires at once, as a trigger does.</summary>
	public bool OnTouchPress () {
		return Touched (TouchPhase.Began);
	}

	/// <summary>A finger was lifted in the area: a button's press, taken once per tap.</summary>
	public bool OnTouchPress2 () {
		return Touched (TouchPhase.Ended);
	}

	bool Touched (TouchPhase phase) {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == phase && area.Contains (touch.position))
				return true;
		}
		return false;
	}
}

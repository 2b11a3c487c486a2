/*
 * Tests two helpers directly, with Input.touches, Time.time and GUI.screen set by hand rather than
 * through Player.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the touch areas and the wave label carry.</summary>
public class RuleTests {

	[Fact]
	public void ATouchCountsOnlyInsideItsArea () {
		TouchScreenVal area = new TouchScreenVal (new Rect (100, 0, 200, 100));
		// A touch that begins inside the area counts for OnTouchPress but not for OnTouchPress2,
		// which counts only a touch that ends there.
		Input.touches = new[] { new Touch { position = new Vector2 (150, 50), phase = TouchPhase.Began } };
		Assert.True (area.OnTouchPress ());
		Assert.False (area.OnTouchPress2 ());
		Input.touches = new[] { new Touch { position = new Vector2 (150, 50), phase = TouchPhase.Ended } };
		Assert.True (area.OnTouchPress2 ());
		// The rect spans x 100 to 300 and y 0 to 100, so the begun touch at (50,50) and the moved
		// one at (150,150) fall outside, and only the delta of (5,-3) is returned.
		Input.touches = new[] {
			new Touch { position = new Vector2 (50, 50), phase = TouchPhase.Began },
			new Touch { position = new Vector2 (150, 150), deltaPosition = new Vector2 (9, 9), phase = TouchPhase.Moved },
			new Touch { position = new Vector2 (160, 40), deltaPosition = new Vector2 (5, -3), phase = TouchPhase.Moved } };
		Assert.False (area.OnTouchPress ());
		Vector2 drag = area.OnDragDirection (true);
		// Touches are cleared before the assert, so a failed assert cannot leave them set for
		// other tests.
		Input.touches = new Touch[0];
		Assert.Equal (new Vector2 (5, -3), drag);
	}

	[Fact]
	public void TheLabelFadesFromItsFirstDrawingThenIsGone () {
		GUISkin skin = new GUISkin { customStyles = new[] { new GUIStyle { name = "label" } } };
		GUILabelFade label = new GUILabelFade (2, "Wave 1", new Rect (0, 0, 10, 10), skin, true);
		GUI.screen.Clear ();
		// With a two-second label, the first drawing is at full strength, one second later alpha
		// is 0.5, and at two seconds nothing is drawn.
		Time.time = 100;
		label.Render (Color.white);
		Time.time = 101;
		label.Render (Color.white);
		Time.time = 102;
		label.Render (Color.white);
		Assert.Equal (new[] { "Wave 1", "Wave 1 (alpha 0.50)" }, GUI.screen.ConvertAll (d => d.what));
	}
}

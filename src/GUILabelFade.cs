using UnityEngine;

/// <summary>
/// A text drawn in a rect with the skin's first custom style, fading out over its duration from
/// the first frame it is drawn, then drawn no more.
/// </summary>
public class GUILabelFade {

	float duration;
	string text;
	Rect rect;
	GUISkin skin;
	bool fade;
	float shownAt = -1;

	public GUILabelFade (float duration, string text, Rect rect, GUISkin skin, bool fade) {
		this.duration = duration;
		this.text = text;
		this.rect = rect;
		this.skin = skin;
		this.fade = fade;
	}

	public void Render (Color color) {
		if (shownAt < 0)
			shownAt = Time.time;
		float left = 1 - (Time.time - shownAt) / duration;
		if (left <= 0)
			return;
		GUI.color = new Color (color.r, color.g, color.b, fade ? color.a * left : color.a);
		GUI.Label (rect, text, skin.customStyles[0]);
		GUI.color = color;
	}
}

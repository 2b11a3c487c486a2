// Stand-in for the engine's standard image-effect scripts, not those scripts themselves: the base
// class that the game's three effects derive from, and the distortion pass that two of them call.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	public Shader shader;
	Material effectMaterial;

	/// <summary>Made from the shader on first use.</summary>
	protected Material material {
		get {
			if (effectMaterial == null)
				effectMaterial = new Material (shader);
			return effectMaterial;
		}
	}
}

public static class ImageEffects {
	/// <summary>Puts the angle, centre and radius on the material and passes the picture through it.</summary>
	public static void RenderDistortion (Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius) {
		material.SetFloat ("_Angle", angle);
		material.SetVector ("_CenterRadius", new Vector4 (center.x, center.y, radius.x, radius.y));
		Graphics.Blit (source, destination, material);
	}
}

/*
 * Full-screen image effect that copies the camera image through the base class material, also in
 * edit mode.
 */
using UnityEngine;

	 [ExecuteInEditMode]
	 [AddComponentMenu ("Image Effects/Sepia Tone")]

	public class SepiaToneEffect : ImageEffectBase {	
		
		void OnRenderImage (RenderTexture source, RenderTexture destination) {
				Graphics.Blit (source, destination, material); 				
		}
		
	}

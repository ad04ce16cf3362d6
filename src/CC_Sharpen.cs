/*
 * Camera image effect that sharpens the frame using strength and clamp, skipping the shader when
 * strength is 0.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Colorful/Sharpen")]
public class CC_Sharpen : CC_Base
{
	[Range(0f, 5f)]
	public float strength = 0.6f;

	[Range(0, 1f)]
	public float clamp = 0.05f;

	protected virtual void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if(strength == 0) { Graphics.Blit(source, destination); return; }

		// One pixel step in UV units from the screen size, e.g. 1/1920 for a 1920 pixel wide
		// screen.
		material.SetFloat("_PX", 1f / Screen.width);
		material.SetFloat("_PY", 1f / Screen.height);
		material.SetFloat("_Strength", strength);
		material.SetFloat("_Clamp", clamp);
		Graphics.Blit(source, destination, material);
	}	
}

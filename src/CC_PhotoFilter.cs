/*
 * Camera image effect tinting the frame with color at the given density; density 0 skips the
 * shader and copies the frame.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Colorful/Photo Filter")]
public class CC_PhotoFilter : CC_Base
{
	/// <summary>
	/// Default tint is (1, 0.5, 0.2) at full alpha.
	/// </summary>
	public Color color = new Color(1.0f, 0.5f, 0.2f, 1.0f);
	
	[Range(0f, 1f)]
	public float density = 0.35f;

	protected virtual void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		if(density == 0) { Graphics.Blit(source, destination); return; }
		
		material.SetColor("_RGB", color);
		material.SetFloat("_Density", density); 
		Graphics.Blit(source, destination, material);
	}	
}

/*
 * Camera image effect that sends levels, limited to 2 through 255 in the Inspector, to its shader
 * every frame with no bypass.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Colorful/Posterize")]
public class CC_Posterize : CC_Base
{	
	[Range(2, 255)]
	public int levels = 4;
	
	protected virtual void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		material.SetFloat("_Levels", levels);
		Graphics.Blit(source, destination, material);
	}	
}

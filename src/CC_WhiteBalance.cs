/*
 * Camera image effect that sends a reference white to its shader and blits with the pass chosen by
 * mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Colorful/White Balance")]
public class CC_WhiteBalance : CC_Base
{
	public Color white = new Color(0.5f, 0.5f, 0.5f);

	public int mode = 1;

    /// <summary>
    /// Unity calls Reset in the editor; it picks 0.72974 gray when IsLinear() is true, otherwise
    /// 0.5 gray.
    /// </summary>
    protected virtual void Reset()
    {
        if (IsLinear())
            white = new Color(0.72974f, 0.72974f, 0.72974f);
        else
            white = new Color(0.5f, 0.5f, 0.5f);
    }

	protected virtual void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		material.SetColor("_White", white);
        // mode is passed straight through as the shader pass index.
        Graphics.Blit(source, destination, material, mode);
	}
}

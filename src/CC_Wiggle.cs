/*
 * Camera image effect that feeds timer and scale to its shader; timer advances by speed times
 * frame time while autoTimer is on, otherwise it can be set from outside.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Colorful/Wiggle")]
public class CC_Wiggle : CC_Base
{
	public float timer = 0f;
    public float speed = 1f;
    public float scale = 12f;
    public bool autoTimer = true;

	protected virtual void Update()
	{
		if(autoTimer) timer += speed * Time.deltaTime;
	}

	protected virtual void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		material.SetFloat("_Timer", timer);
		material.SetFloat("_Scale", scale);
		Graphics.Blit(source, destination, material);
	}
}

using UnityEngine;

/// <summary>
/// Base of the CC_* camera effects: owns the material made from the effect's shader.
/// </summary>
public class CC_Base : MonoBehaviour
{
    public Shader shader;
    private Material _material;

    /// <summary>
    /// Made from shader on first use and kept out of the scene and out of saving.
    /// </summary>
    protected Material material
    {
        get
        {
            if (_material == null)
            {
                _material = new Material(shader);
                _material.hideFlags = HideFlags.HideAndDontSave;
            }
            return _material;
        }
    }

    /// <summary>
    /// True in linear colour space, where effects pick their linear shader pass.
    /// </summary>
    protected bool IsLinear()
    {
        return QualitySettings.activeColorSpace == ColorSpace.Linear;
    }

    /// <summary>
    /// The material is destroyed here and made again on the next use.
    /// </summary>
    protected virtual void OnDisable()
    {
        if (_material != null)
        {
            DestroyImmediate(_material);
        }
    }
}

/*
 * Caches one material per shader name, creating it on the first Get and destroying all of them in
 * Dispose. Get throws ArgumentException when Shader.Find fails. Materials are marked DontSave so
 * they are not saved with the scene.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine.PostProcessing
{
    public sealed class MaterialFactory : IDisposable
    {
        Dictionary<string, Material> m_Materials;

        public MaterialFactory()
        {
            m_Materials = new Dictionary<string, Material>();
        }

        public Material Get(string shaderName)
        {
            Material material;
            if (!m_Materials.TryGetValue(shaderName, out material))
            {
                var shader = Shader.Find(shaderName);
                if (shader == null)
                    throw new ArgumentException(string.Format("Shader not found ({0})", shaderName));

                // The name keeps only the text after the last slash, so "Hidden/Post FX/Bloom"
                // becomes "PostFX - Bloom". With no slash, LastIndexOf returns -1 and the whole
                // name is kept.
                material = new Material(shader)
                {
                    name = string.Format("PostFX - {0}", shaderName.Substring(shaderName.LastIndexOf("/") + 1)),
                    hideFlags = HideFlags.DontSave
                };
                m_Materials.Add(shaderName, material);
            }

            return material;
        }

        public void Dispose()
        {
            var enumerator = m_Materials.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var mat = enumerator.Current.Value;
                GraphicsUtils.Destroy(mat);
            }

            // Clearing after destroying lets a later Get build fresh materials instead of
            // returning destroyed ones.
            m_Materials.Clear();
        }
    }
}

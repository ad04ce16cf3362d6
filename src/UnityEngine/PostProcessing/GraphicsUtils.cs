namespace UnityEngine.PostProcessing
{
    /// <summary>
    /// Helpers shared by the post-processing classes.
    /// </summary>
    public static class GraphicsUtils
    {
        /// <summary>
        /// Destroys obj at the end of the frame; a null object is ignored.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj != null)
            {
                Object.Destroy(obj);
            }
        }
    }
}

/*
 * Three Unity PropertyAttribute subclasses for marking serialized fields. MinAttribute and
 * TrackballAttribute keep their constructor argument in a readonly field, and
 * TrackballGroupAttribute carries no data.
 */
namespace UnityEngine.PostProcessing
{
    public sealed class MinAttribute : PropertyAttribute
    {
        public readonly float min;

        public MinAttribute(float min)
        {
            this.min = min;
        }
    }

    public sealed class TrackballAttribute : PropertyAttribute
    {
        public readonly string method;

        public TrackballAttribute(string method)
        {
            this.method = method;
        }
    }

    public sealed class TrackballGroupAttribute : PropertyAttribute
    {
        public TrackballGroupAttribute()
        {
        }
    }
}

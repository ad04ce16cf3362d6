// Stand-in for DOTween: the sequence and callback settings the project uses (Append, AppendCallback, OnKill).
namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Adds t as the sequence's next part; t is no longer updated on its own.
        /// </summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s == null || t == null || !s.isActive || t.sequenceParent != null)
                return s;
            s.AddTween(t);
            return s;
        }

        /// <summary>
        /// Adds a callback as the sequence's next part; it takes no time.
        /// </summary>
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback)
        {
            if (s == null || !s.isActive)
                return s;
            s.AddCallback(callback);
            return s;
        }

        /// <summary>
        /// Sets the callback that runs once when the tween ends, completed or killed.
        /// </summary>
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t == null || !t.isActive)
                return t;
            t.onKill = action;
            return t;
        }
    }
}

// Stand-in for DOTween: the tween types (Tween, Tweener, Sequence) and TweenCallback.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// A running animation. The manager (or the sequence it belongs to) advances it; it ends by
    /// completing or by being killed, and either way its OnKill callback runs once.
    /// </summary>
    public abstract class Tween
    {
        internal TweenCallback onKill;
        internal bool isActive = true;
        internal bool isComplete;
        internal Sequence sequenceParent;

        /// <summary>
        /// Advances by deltaTime. Returns the time left over when the tween completed during this
        /// step (0 or more), or -1 when it is still running or was killed.
        /// </summary>
        internal abstract float Advance(float deltaTime);

        internal void Complete()
        {
            isComplete = true;
            DoKill();
        }

        internal virtual void DoKill()
        {
            if (!isActive)
                return;
            isActive = false;
            TweenCallback callback = onKill;
            onKill = null;
            SafeInvoke(callback);
        }

        /// <summary>
        /// As DOTween's safe mode does, an error inside a callback is logged and does not stop the
        /// other tweens.
        /// </summary>
        internal static void SafeInvoke(TweenCallback callback)
        {
            if (callback == null)
                return;
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Debug.LogWarning("DOTween: an error inside a tween callback was taken care of: " + e);
            }
        }
    }

    /// <summary>
    /// Moves one value from where it is when the tween first runs to an end value, eased OutQuad.
    /// </summary>
    public class Tweener : Tween
    {
        private readonly object target;
        private readonly float duration;
        private readonly Action readStart;
        private readonly Action<float> apply;
        private bool started;
        private float elapsed;

        /// <param name="readStart">reads the start value; runs when the tween first runs</param>
        /// <param name="apply">sets the value for an eased position from 0 to 1; at 1 it sets the
        /// exact end value</param>
        internal Tweener(object target, float duration, Action readStart, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.readStart = readStart;
            this.apply = apply;
        }

        internal override float Advance(float deltaTime)
        {
            if (!isActive)
                return -1;
            // Safe mode: a tween whose target was destroyed is killed.
            UnityEngine.Object unityTarget = target as UnityEngine.Object;
            if (target == null || (unityTarget is object && unityTarget == null))
            {
                DoKill();
                return -1;
            }
            if (!started)
            {
                started = true;
                readStart();
            }
            elapsed += deltaTime;
            if (elapsed >= duration)
            {
                apply(1f);
                float left = elapsed - duration;
                Complete();
                return left;
            }
            apply(OutQuad(elapsed / duration));
            return -1;
        }

        private static float OutQuad(float t)
        {
            return -t * (t - 2f);
        }

        /// <summary>
        /// The value at eased position t; exactly b at the end.
        /// </summary>
        internal static float Lerp(float a, float b, float t)
        {
            if (t >= 1f)
                return b;
            return a + (b - a) * t;
        }
    }

    /// <summary>
    /// Runs its parts (tweens and callbacks) one after another; callbacks take no time, and the
    /// time left when a part ends goes on to the next one.
    /// </summary>
    public class Sequence : Tween
    {
        private readonly List<Tween> tweens = new List<Tween>();
        private readonly List<TweenCallback> callbacks = new List<TweenCallback>();
        private int index;

        internal void AddTween(Tween t)
        {
            t.sequenceParent = this;
            tweens.Add(t);
            callbacks.Add(null);
        }

        internal void AddCallback(TweenCallback callback)
        {
            tweens.Add(null);
            callbacks.Add(callback);
        }

        internal override float Advance(float deltaTime)
        {
            float remaining = deltaTime;
            while (index < tweens.Count)
            {
                if (!isActive)
                    return -1;
                Tween part = tweens[index];
                if (part == null)
                {
                    index++;
                    SafeInvoke(callbacks[index - 1]);
                    continue;
                }
                if (part.isActive)
                {
                    float left = part.Advance(remaining);
                    if (left < 0)
                    {
                        if (part.isActive)
                            return -1;
                        // The part was killed (its target is gone): it takes no time.
                        left = remaining;
                    }
                    remaining = left;
                }
                index++;
            }
            if (!isActive)
                return -1;
            Complete();
            return remaining;
        }

        internal override void DoKill()
        {
            if (!isActive)
                return;
            isActive = false;
            for (int i = index; i < tweens.Count; i++)
            {
                if (tweens[i] != null)
                    tweens[i].DoKill();
            }
            TweenCallback callback = onKill;
            onKill = null;
            SafeInvoke(callback);
        }
    }
}

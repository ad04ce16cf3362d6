// Stand-in for DOTween: DOTween.Sequence() and the hidden "[DOTween]" object that advances every tween each frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private static DOTweenComponent component;

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
        }

        /// <summary>
        /// Registers a new tween; it starts on the manager's next update. The manager's object is
        /// made with the first tween.
        /// </summary>
        internal static void Add(Tween t)
        {
            if (component == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                component = go.AddComponent<DOTweenComponent>();
            }
            running.Add(t);
        }

        /// <summary>
        /// Advances every running tween that is not part of a sequence. Tweens made during this
        /// update start on the next one.
        /// </summary>
        internal static void Update(float deltaTime)
        {
            Tween[] current = running.ToArray();
            for (int i = 0; i < current.Length; i++)
            {
                Tween t = current[i];
                if (t.isActive && t.sequenceParent == null)
                    t.Advance(deltaTime);
            }
            running.RemoveAll(t => !t.isActive || t.sequenceParent != null);
        }
    }

    /// <summary>
    /// The hidden manager behaviour, as DOTween's own: its Update advances all tweens by
    /// Time.deltaTime.
    /// </summary>
    internal class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}

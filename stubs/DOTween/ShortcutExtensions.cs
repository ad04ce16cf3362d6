// Stand-in for DOTween: the shortcut tweens the project uses (DOMove, DOColor, DOAnchorPosX).
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Unlike DOTween's own DOMove, this takes no snapping argument, so the values are never
        /// rounded to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = default(Vector3);
            Tweener t = new Tweener(target, duration,
                () => start = target.position,
                p => target.position = new Vector3(
                    Tweener.Lerp(start.x, endValue.x, p),
                    Tweener.Lerp(start.y, endValue.y, p),
                    Tweener.Lerp(start.z, endValue.z, p)));
            DOTween.Add(t);
            return t;
        }

        public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
        {
            Color start = endValue;
            Tweener t = new Tweener(target, duration,
                () => start = target.GetColor(property),
                p => target.SetColor(property, new Color(
                    Tweener.Lerp(start.r, endValue.r, p),
                    Tweener.Lerp(start.g, endValue.g, p),
                    Tweener.Lerp(start.b, endValue.b, p),
                    Tweener.Lerp(start.a, endValue.a, p))));
            DOTween.Add(t);
            return t;
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            float start = 0f;
            Tweener t = new Tweener(target, duration,
                () => start = target.anchoredPosition.x,
                p => target.anchoredPosition = new Vector2(
                    Tweener.Lerp(start, endValue, p), target.anchoredPosition.y));
            DOTween.Add(t);
            return t;
        }
    }
}

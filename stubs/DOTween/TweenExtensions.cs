// Stand-in for DOTween: Kill, which stops a tween or sequence and runs its OnKill once.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        /// <summary>
        /// Does nothing on a null or already ended tween.
        /// </summary>
        public static void Kill(this Tween t)
        {
            if (t == null || !t.isActive)
                return;
            t.DoKill();
        }
    }
}

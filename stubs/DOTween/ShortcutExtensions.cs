// Stand-in for DOTween's shortcuts on Transform and RectTransform.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOKill(this Component target)
        {
            Tween.Kill(target);
        }

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration)
        {
            // The start value is read when the tween is created, whereas DOTween reads it when the
            // tween starts, by default on its first update.
            Vector3 start = target.localScale;
            return new Tween(target, duration, progress => target.localScale = Lerp(start, endValue, progress));
        }

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.localPosition;
            return new Tween(target, duration, progress => target.localPosition = Lerp(start, endValue, progress));
        }

        public static Tween DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 start = target.anchoredPosition;
            return new Tween(target, duration, progress => target.anchoredPosition = Lerp(start, endValue, progress));
        }

        public static Tween DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 start = target.sizeDelta;
            return new Tween(target, duration, progress => target.sizeDelta = Lerp(start, endValue, progress));
        }

        static Vector3 Lerp(Vector3 from, Vector3 to, float progress)
        {
            return new Vector3(Mathf.Lerp(from.x, to.x, progress), Mathf.Lerp(from.y, to.y, progress), Mathf.Lerp(from.z, to.z, progress));
        }
    }
}

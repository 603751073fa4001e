// Replacement of the DOTween plug-in (DG.Tweening): the settings, callbacks and controls of a tween,
// and the DO* shortcuts that tween a property of an engine object (see Tween.cs).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        /// <summary>-1 loops for ever.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            // The count is set even on a killed tween or one that has already started, while
            // DOTween leaves such a tween's loops unchanged.
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetTarget<T>(this T t, object target) where T : Tween
        {
            t.target = target;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            // Set even once the tween has started or been killed, while DOTween ignores a delay
            // given to such a tween.
            t.delay = delay;
            return t;
        }

        /// <summary>An independent tween plays on unscaled time.</summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.independentUpdate = isIndependentUpdate;
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onKill = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>With complete, the tween first goes to its end and runs OnComplete; OnKill runs in any case.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                t.Kill(complete);
            }
        }

        public static void Complete(this Tween t)
        {
            if (t != null && t.active && t.owner == null)
            {
                t.Kill(true);
            }
        }

        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null)
            {
                return 0;
            }
            return includeLoops ? t.FullDuration : t.LoopDuration;
        }
    }

    public static class ShortcutExtensions
    {
        private static float Lerp(float a, float b, float k)
        {
            return a + (b - a) * k;
        }

        private static Vector2 Lerp(Vector2 a, Vector2 b, float k, bool snapping)
        {
            var v = new Vector2(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k));
            return snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v;
        }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float k, bool snapping)
        {
            var v = new Vector3(Lerp(a.x, b.x, k), Lerp(a.y, b.y, k), Lerp(a.z, b.z, k));
            return snapping ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v;
        }

        private static Color Lerp(Color a, Color b, float k)
        {
            return new Color(Lerp(a.r, b.r, k), Lerp(a.g, b.g, k), Lerp(a.b, b.b, k), Lerp(a.a, b.a, k));
        }

        private static Tweener Float(object target, Func<float> get, Action<float> set, float end, float duration)
        {
            float start = 0;
            return new Tweener(target, duration, () => start = get(), k => set(Lerp(start, end, k)));
        }

        private static Tweener Vector(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration, bool snapping)
        {
            Vector3 start = default(Vector3);
            return new Tweener(target, duration, () => start = get(), k => set(Lerp(start, end, k, snapping)));
        }

        private static Tweener Colour(object target, Func<Color> get, Action<Color> set, Color end, float duration)
        {
            Color start = default(Color);
            return new Tweener(target, duration, () => start = get(), k => set(Lerp(start, end, k)));
        }

        private static Color Alpha(Color c, float a)
        {
            return new Color(c.r, c.g, c.b, a);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.position, v => target.position = v, endValue, duration, snapping);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(snapping ? Mathf.Round(x) : x, p.y, p.z);
            }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, snapping ? Mathf.Round(y) : y, p.z);
            }, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>Straight lines from the current local position through the points, at an even speed.</summary>
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear)
        {
            // The path type is ignored, so the path is always straight lines, while DOTween's
            // CatmullRom and CubicBezier types give a curve through the points.
            var points = new Vector3[path.Length + 1];
            var lengths = new float[path.Length + 1];
            return new Tweener(target, duration, () =>
            {
                points[0] = target.localPosition;
                Array.Copy(path, 0, points, 1, path.Length);
                for (int i = 1; i < points.Length; i++)
                {
                    lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
                }
            }, k =>
            {
                float at = k * lengths[lengths.Length - 1];
                int i = 1;
                while (i < points.Length - 1 && lengths[i] < at)
                {
                    i++;
                }
                float segment = lengths[i] - lengths[i - 1];
                target.localPosition = Lerp(points[i - 1], points[i], segment > 0 ? (at - lengths[i - 1]) / segment : 1f, false);
            });
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            Vector2 start = default(Vector2);
            return new Tweener(target, duration, () => start = target.anchoredPosition,
                k => target.anchoredPosition = Lerp(start, endValue, k, snapping));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Float(target, () => target.color.a, a => target.color = Alpha(target.color, a), endValue, duration);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return Colour(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return Float(target, () => target.alpha, a => target.alpha = a, endValue, duration);
        }

        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
        {
            return Float(target, () => target.color.a, a => target.color = Alpha(target.color, a), endValue, duration);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return Colour(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOOffset(this Material target, Vector2 endValue, float duration)
        {
            Vector2 start = default(Vector2);
            return new Tweener(target, duration, () => start = target.mainTextureOffset,
                k => target.mainTextureOffset = Lerp(start, endValue, k, false));
        }

        /// <summary>Kills the tweens of this object; gives how many.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.KillTarget(target, complete);
        }
    }
}

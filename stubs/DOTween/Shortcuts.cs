// Stand-in for the DOTween tween library (DG.Tweening): the shortcut methods on engine objects.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Every shake draws from this single generator with the fixed seed 1, so in this stub each
        /// run repeats the same shake offsets. DOTween instead uses Unity's random generator for
        /// shakes.
        /// </summary>
        static readonly System.Random rnd = new System.Random(1);

        static float L(float a, float b, float p) { return a + (b - a) * p; }
        static Vector3 L(Vector3 a, Vector3 b, float p) { return new Vector3(L(a.x, b.x, p), L(a.y, b.y, p), L(a.z, b.z, p)); }
        static Color Alpha(Color c, float a) { return new Color(c.r, c.g, c.b, a); }

        public static Tweener DOFade(this Graphic g, float end, float duration)
        {
            float s = 0;
            return DOTween.To(g, duration, () => s = g.color.a, p => g.color = Alpha(g.color, L(s, end, p)));
        }

        public static Tweener DOFade(this Material m, float end, float duration)
        {
            float s = 0;
            return DOTween.To(m, duration, () => s = m.color.a, p => m.color = Alpha(m.color, L(s, end, p)));
        }

        public static Tweener DOColor(this SpriteRenderer r, Color end, float duration)
        {
            Color s = default(Color);
            return DOTween.To(r, duration, () => s = r.color,
                p => r.color = new Color(L(s.r, end.r, p), L(s.g, end.g, p), L(s.b, end.b, p), L(s.a, end.a, p)));
        }

        public static Tweener DOFillAmount(this Image i, float end, float duration)
        {
            float s = 0;
            return DOTween.To(i, duration, () => s = i.fillAmount, p => i.fillAmount = L(s, end, p));
        }

        public static Tweener DOScale(this Transform t, Vector3 end, float duration)
        {
            Vector3 s = default(Vector3);
            return DOTween.To(t, duration, () => s = t.localScale, p => t.localScale = L(s, end, p));
        }

        public static Tweener DOScale(this Transform t, float end, float duration)
        {
            return t.DOScale(new Vector3(end, end, end), duration);
        }

        public static Tweener DOScaleY(this Transform t, float end, float duration)
        {
            float s = 0;
            return DOTween.To(t, duration, () => s = t.localScale.y,
                p => { Vector3 v = t.localScale; t.localScale = new Vector3(v.x, L(s, end, p), v.z); });
        }

        public static Tweener DOMove(this Transform t, Vector3 end, float duration)
        {
            Vector3 s = default(Vector3);
            return DOTween.To(t, duration, () => s = t.position, p => t.position = L(s, end, p),
                () => (end - s).magnitude);
        }

        public static Tweener DOMoveX(this Transform t, float end, float duration)
        {
            float s = 0;
            return DOTween.To(t, duration, () => s = t.position.x,
                p => { Vector3 v = t.position; t.position = new Vector3(L(s, end, p), v.y, v.z); }, () => Math.Abs(end - s));
        }

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 end, float duration)
        {
            Vector2 s = default(Vector2);
            return DOTween.To(t, duration, () => s = t.anchoredPosition,
                p => t.anchoredPosition = new Vector2(L(s.x, end.x, p), L(s.y, end.y, p)));
        }

        // Fast: each angle turns the short way; FastBeyond360: angles run as given (a full turn and more).
        public static Tweener DORotate(this Transform t, Vector3 end, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 s = default(Vector3), e = end;
            return DOTween.To(t, duration, () =>
            {
                s = t.rotation.eulerAngles;
                if (mode == RotateMode.Fast)
                    e = new Vector3(s.x + Short(end.x - s.x), s.y + Short(end.y - s.y), s.z + Short(end.z - s.z));
            }, p => t.rotation = Quaternion.Euler(L(s, e, p)));
        }

        static float Short(float d)
        {
            d %= 360f;
            return d > 180f ? d - 360f : d < -180f ? d + 360f : d;
        }

        // Adds its delta bit by bit, so several can move the same object together.
        public static Tweener DOBlendableMoveBy(this Transform t, Vector3 by, float duration)
        {
            float last = 0;
            return DOTween.To(t, duration, () => last = 0, p =>
            {
                float k = p - last;
                last = p;
                t.position = t.position + by * k;
            }, () => by.magnitude);
        }

        public static Tweener DOShakeRotation(this Camera c, float duration, float strength, int vibrato, float randomness)
        {
            return Shake(c, c.transform, duration, strength, vibrato, randomness, true);
        }

        public static Tweener DOShakeRotation(this Transform t, float duration, float strength, int vibrato, float randomness)
        {
            return Shake(t, t, duration, strength, vibrato, randomness, true);
        }

        public static Tweener DOShakeScale(this Transform t, float duration, float strength, int vibrato, float randomness)
        {
            return Shake(t, t, duration, strength, vibrato, randomness, false);
        }

        // Random offsets (vibrato per second, each turned up to `randomness` degrees off the reverse of the
        // last one), shrinking to nothing; it starts and ends at the original value.
        static Tweener Shake(object target, Transform t, float duration, float strength, int vibrato, float randomness, bool rotation)
        {
            Quaternion r0 = default(Quaternion);
            Vector3 s0 = default(Vector3);
            Vector3[] pts = null;
            var tw = DOTween.To(target, duration, () =>
            {
                r0 = t.localRotation; s0 = t.localScale;
                int n = Math.Max(2, (int)(vibrato * duration));
                pts = new Vector3[n + 1];
                Vector3 dir = Dir(new Vector3(1, 0, 0), 180f);
                for (int i = 1; i < n; i++)
                {
                    dir = Dir(-dir, randomness);
                    pts[i] = dir * (strength * (1f - (float)i / n));
                }
            }, p =>
            {
                float f = Math.Min(Math.Max(p, 0f), 1f) * (pts.Length - 1);
                int i = Math.Min((int)f, pts.Length - 2);
                Vector3 o = L(pts[i], pts[i + 1], f - i);
                if (rotation) t.localRotation = r0 * Quaternion.Euler(o);
                else t.localScale = s0 + o;
            });
            return tw.SetEase(Ease.Linear);
        }

        // A unit vector within `spread` degrees of `from` (roughly: `from` plus a random part of that size).
        static Vector3 Dir(Vector3 from, float spread)
        {
            float k = spread / 90f;
            var v = new Vector3(from.x + k * (float)(rnd.NextDouble() * 2 - 1), from.y + k * (float)(rnd.NextDouble() * 2 - 1), from.z + k * (float)(rnd.NextDouble() * 2 - 1));
            float len = v.magnitude;
            return len < 1e-4f ? from : v / len;
        }

        public static void DOKill(this Component target)
        {
            DOTween.Kill(target);
        }
    }
}

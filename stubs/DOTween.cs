// Stand-in for DOTween (namespace DG.Tweening), the tween library: a small working replacement with
// only the calls that the scripts make. Tweens advance in the engine's frames, on a hidden object
// that is kept across scene loads.
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public enum Ease { Unset, Linear, OutBack, OutBounce }

    public enum RotateMode { Fast }

    public enum LoopType { Restart }

    public delegate void TweenCallback();

    public class Tween
    {
        class Runner : MonoBehaviour
        {
            void Update()
            {
                foreach (Tween t in running.ToArray())
                    if (!t.Step(Time.deltaTime)) running.Remove(t);
            }
        }

        static readonly List<Tween> running = new List<Tween>();
        static GameObject runner;

        readonly Transform target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly float duration;
        Vector3 from, to;
        float delay, elapsed, jumpPower;
        int loops = 1, jumps;
        bool started, angles;
        Ease ease;
        TweenCallback onComplete;

        Tween(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.to = to;
            this.duration = duration;
        }

        internal static Tween Start(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 to, float duration)
        {
            if (runner == null)
            {
                running.Clear();
                runner = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(runner);
                runner.AddComponent<Runner>();
            }
            var tween = new Tween(target, get, set, to, duration);
            running.Add(tween);
            return tween;
        }

        public Tween SetEase(Ease ease) { this.ease = ease; return this; }
        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
        /// <summary>
        /// The loop type is ignored, and a count of -1 completes the tween on its first started
        /// step. In DOTween, -1 means loop forever.
        /// </summary>
        public Tween SetLoops(int loops, LoopType loopType) { this.loops = loops; return this; }
        internal Tween Angles() { angles = true; return this; }
        internal Tween Jump(float power, int count) { jumpPower = power; jumps = count; return this; }

        /// <summary>False once the tween is over, or its target is destroyed.</summary>
        bool Step(float deltaTime)
        {
            if (target == null) return false;
            elapsed += deltaTime;
            if (elapsed < delay) return true;
            if (!started)
            {
                // The start value is taken when the delay ends; an angle turns the shorter way.
                started = true;
                from = get();
                if (angles) to = from + new Vector3(Transform.DeltaAngle(from.x, to.x), Transform.DeltaAngle(from.y, to.y), Transform.DeltaAngle(from.z, to.z));
            }
            float played = (elapsed - delay) / duration;
            if (played >= loops)
            {
                set(to);
                onComplete?.Invoke();
                return false;
            }
            float t = Eased(played % 1);
            Vector3 value = from + (to - from) * t;
            float hop = t * jumps % 1;
            value.y += jumpPower * 4 * hop * (1 - hop);
            set(value);
            return true;
        }

        float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.OutBack:
                    t -= 1;
                    return 1 + t * t * (2.70158f * t + 1.70158f);
                case Ease.OutBounce:
                    if (t < 1 / 2.75f) return 7.5625f * t * t;
                    if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
                    if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
                    t -= 2.625f / 2.75f;
                    return 7.5625f * t * t + 0.984375f;
                default:
                    return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tween DOMove(this Transform target, Vector3 endValue, float duration) =>
            Tween.Start(target, () => target.position, v => target.position = v, endValue, duration);

        public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            Tween.Start(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);

        public static Tween DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tween.Start(target, () => target.localScale, v => target.localScale = v, endValue, duration);

        public static Tween DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode) =>
            Tween.Start(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration).Angles();

        public static Tween DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration) =>
            Tween.Start(target, () => target.position, v => target.position = v, endValue, duration).Jump(jumpPower, numJumps);
    }
}

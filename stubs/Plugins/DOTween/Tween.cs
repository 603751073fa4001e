// Replacement of the DOTween plug-in (DG.Tweening): tweens of a value from its start to its end value
// over game time, driven each frame by a behaviour of the engine stand-in (DOTweenComponent). A tween
// starts on the frame after it was made: OnStart, then OnUpdate each frame, then at its end OnComplete
// and OnKill. A Sequence plays the tweens put into it at their places in its own time line.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Unset,
        Linear,
        InQuad,
        OutQuad,
        InCubic,
        OutCubic,
        InOutCubic,
        InQuart,
        OutQuart
    }

    public enum LoopType
    {
        Restart,
        Yoyo
    }

    public enum PathType
    {
        Linear
    }

    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal bool independentUpdate;
        internal TweenCallback onStart, onUpdate, onComplete, onKill;
        internal Sequence owner;
        internal int createdFrame;
        internal bool active = true;
        internal bool started;
        internal bool completed;
        internal float delayElapsed;
        internal float position;

        /// <summary>Length of one loop, delay left out.</summary>
        internal abstract float LoopDuration { get; }

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : LoopDuration * loops; }
        }

        internal abstract void Startup();

        /// <summary>Sets the values of the tween at the given time of one loop, played forward or back.</summary>
        internal abstract void Apply(float loopTime, bool backwards, bool newLoop);

        /// <summary>Advances a tween that plays on its own by one frame's time.</summary>
        internal void Advance(float seconds)
        {
            if (delayElapsed < delay)
            {
                delayElapsed += seconds;
                if (delayElapsed < delay)
                {
                    return;
                }
                seconds = delayElapsed - delay;
            }
            Goto(position + seconds);
        }

        /// <summary>Moves the tween to a time of its whole run (loops included) and runs its callbacks.</summary>
        internal void Goto(float to)
        {
            if (!active)
            {
                return;
            }
            if (!started)
            {
                started = true;
                Startup();
                Invoke(onStart);
            }
            float full = FullDuration;
            bool end = to >= full;
            if (end)
            {
                to = full;
            }
            float loopLength = LoopDuration;
            int oldLoop = loopLength > 0 ? (int)(position / loopLength) : 0;
            int loop;
            float loopTime;
            if (loopLength <= 0)
            {
                loop = Math.Max(0, loops - 1);
                loopTime = 0;
            }
            else if (end)
            {
                loop = loops - 1;
                loopTime = loopLength;
            }
            else
            {
                loop = (int)(to / loopLength);
                loopTime = to - loop * loopLength;
            }
            position = to;
            Apply(loopTime, loopType == LoopType.Yoyo && loop % 2 == 1, loop != oldLoop);
            Invoke(onUpdate);
            if (end && !completed && active)
            {
                completed = true;
                Invoke(onComplete);
                if (owner == null)
                {
                    Kill(false);
                }
            }
        }

        internal void Kill(bool complete)
        {
            if (!active)
            {
                return;
            }
            if (complete && !completed && loops >= 0)
            {
                Goto(FullDuration);
                if (!active)
                {
                    return;
                }
            }
            active = false;
            DOTween.Remove(this);
            KillNested();
            Invoke(onKill);
        }

        internal virtual void KillNested()
        {
        }

        internal static void Invoke(TweenCallback callback)
        {
            if (callback != null)
            {
                callback();
            }
        }

        internal static float Evaluate(Ease ease, float k)
        {
            switch (ease)
            {
                case Ease.Linear:
                    return k;
                case Ease.InQuad:
                    return k * k;
                case Ease.InCubic:
                    return k * k * k;
                case Ease.OutCubic:
                    k -= 1;
                    return k * k * k + 1;
                case Ease.InOutCubic:
                    if (k < 0.5f)
                    {
                        return 4 * k * k * k;
                    }
                    k = 2 * k - 2;
                    return 0.5f * k * k * k + 1;
                case Ease.InQuart:
                    return k * k * k * k;
                case Ease.OutQuart:
                    k -= 1;
                    return 1 - k * k * k * k;
                default:
                    return k * (2 - k);
            }
        }
    }

    /// <summary>A tween of one value, read at its start and set each frame.</summary>
    public class Tweener : Tween
    {
        private readonly float _duration;
        private readonly Action _startup;
        private readonly Action<float> _set;

        internal Tweener(object target, float duration, Action startup, Action<float> set)
        {
            this.target = target;
            _duration = duration;
            _startup = startup;
            _set = set;
            DOTween.Add(this);
        }

        internal override float LoopDuration
        {
            get { return _duration; }
        }

        internal override void Startup()
        {
            if (_startup != null)
            {
                _startup();
            }
        }

        internal override void Apply(float loopTime, bool backwards, bool newLoop)
        {
            float k = _duration > 0 ? loopTime / _duration : 1f;
            if (backwards)
            {
                k = 1 - k;
            }
            _set(Evaluate(ease, k));
        }
    }

    /// <summary>Tweens and callbacks at places on one time line, played as one tween.</summary>
    public sealed class Sequence : Tween
    {
        private struct Item
        {
            public float At;
            public Tween Tween;
            public TweenCallback Callback;
        }

        private readonly List<Item> _items = new List<Item>();
        private float _length;
        private float _lastAppendedAt;
        private float _played = -1;

        internal Sequence()
        {
            ease = Ease.Linear;
            DOTween.Add(this);
        }

        internal override float LoopDuration
        {
            get { return _length; }
        }

        public Sequence Append(Tween t)
        {
            _lastAppendedAt = _length;
            return Insert(_length, t);
        }

        public Sequence Join(Tween t)
        {
            return Insert(_lastAppendedAt, t);
        }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            t.owner = this;
            float at = atPosition + t.delay;
            _items.Add(new Item { At = at, Tween = t });
            _length = Math.Max(_length, at + t.FullDuration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            _length += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            _items.Add(new Item { At = _length, Callback = callback });
            return this;
        }

        internal override void Startup()
        {
        }

        internal override void Apply(float loopTime, bool backwards, bool newLoop)
        {
            if (newLoop)
            {
                _played = -1;
                foreach (Item item in _items)
                {
                    if (item.Tween != null)
                    {
                        item.Tween.completed = false;
                        item.Tween.position = 0;
                    }
                }
            }
            // The sequence's own ease is never used here, because its loop time goes to the nested
            // tweens unchanged. In DOTween, SetEase on a Sequence eases its whole time line.
            float time = backwards ? _length - loopTime : loopTime;
            bool atEnd = !backwards && loopTime >= _length;
            foreach (Item item in _items)
            {
                if (!active)
                {
                    return;
                }
                if (item.Tween != null)
                {
                    // At the end of the line every part is at its end, whatever the rounding of the times.
                    float local = atEnd ? Math.Max(time - item.At, item.Tween.FullDuration) : time - item.At;
                    if (local >= 0 && (!item.Tween.completed || local < item.Tween.FullDuration))
                    {
                        item.Tween.Goto(local);
                    }
                }
                else if (!backwards && item.At > _played && item.At <= time)
                {
                    Invoke(item.Callback);
                }
            }
            _played = backwards ? -1 : time;
        }

        internal override void KillNested()
        {
            foreach (Item item in _items)
            {
                if (item.Tween != null)
                {
                    item.Tween.Kill(false);
                }
            }
        }
    }

    public static class DOTween
    {
        private static readonly List<Tween> Tweens = new List<Tween>();
        private static DOTweenComponent _component;

        public static Tweener To(Action<float> setter, float startValue, float endValue, float duration)
        {
            return new Tweener(null, duration, null, k => setter(startValue + (endValue - startValue) * k));
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        internal static void Add(Tween tween)
        {
            if (_component == null)
            {
                Tweens.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                _component = go.AddComponent<DOTweenComponent>();
            }
            tween.createdFrame = Time.frameCount;
            Tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            Tweens.Remove(tween);
        }

        internal static int KillTarget(object target, bool complete)
        {
            int count = 0;
            foreach (Tween tween in Tweens.ToArray())
            {
                if (tween.active && ReferenceEquals(tween.target, target))
                {
                    tween.Kill(complete);
                    count++;
                }
            }
            return count;
        }

        /// <summary>One frame of every tween that plays on its own and was made before this frame.</summary>
        internal static void Update()
        {
            foreach (Tween tween in Tweens.ToArray())
            {
                if (!tween.active || tween.owner != null || tween.createdFrame >= Time.frameCount)
                {
                    continue;
                }
                var unityObject = tween.target as UnityEngine.Object;
                if (tween.target is UnityEngine.Object && unityObject == null)
                {
                    // The target was destroyed: the tween is killed, as DOTween's safe mode does.
                    tween.Kill(false);
                    continue;
                }
                tween.Advance(tween.independentUpdate ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }
    }

    /// <summary>The behaviour that updates the tweens once a frame.</summary>
    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            DOTween.Update();
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Sequence().AppendInterval(delay).AppendCallback(callback).SetUpdate(ignoreTimeScale);
        }
    }
}

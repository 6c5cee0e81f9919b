// Stand-in for DOTween's Tween: moves its target's value from where it was to the end value over
// its duration as the host runs frames, then calls OnComplete. Kill stops it without completing.
// Every tween runs linear.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public class Tween
    {
        static readonly List<Tween> s_running = new List<Tween>();
        readonly object _target;
        readonly float _duration;
        readonly Action<float> _apply;
        float _elapsed;
        Action _onComplete;

        internal Tween(object target, float duration, Action<float> apply)
        {
            _target = target;
            _duration = duration;
            _apply = apply;
            s_running.Add(this);
        }

        public void Kill()
        {
            s_running.Remove(this);
        }

        public Tween OnComplete(Action action)
        {
            _onComplete = action;
            return this;
        }

        public Tween SetEase(Ease ease)
        {
            return this;
        }

        internal static void Kill(object target)
        {
            s_running.RemoveAll(tween => tween._target == target);
        }

        internal static void StepAll(float deltaTime)
        {
            foreach (Tween tween in s_running.ToArray())
            {
                if (s_running.Contains(tween))
                {
                    tween._elapsed += deltaTime;
                    float progress = tween._duration > 0 ? Mathf.Clamp01(tween._elapsed / tween._duration) : 1;
                    tween._apply(progress);
                    if (progress >= 1)
                    {
                        tween.Kill();
                        if (tween._onComplete != null)
                        {
                            tween._onComplete();
                        }
                    }
                }
            }
        }
    }
}

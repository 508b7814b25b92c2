// Stand-in for DOTween (DG.Tweening): the two shortcuts src/ calls, run on the engine's frames on
// scaled time, easing linearly.
using System;
using UnityEngine;
using UnityStandIn;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = target.position;
            Engine.Tween(target, duration, done => target.position = Vector3.Lerp(start, endValue, done), null);
        }

        /// <summary>Swings the scale by punch, vibrato times, dying away to the scale it started from.</summary>
        public static void DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato, float elasticity)
        {
            Vector3 start = target.localScale;
            Engine.Tween(target, duration, done => target.localScale = start + punch * ((float)Math.Sin(done * Math.PI * Math.Max(1, vibrato)) * (1f - done)), null);
        }
    }
}

// Stand-in for the studio SDK (AIS): Animation2D, tweens of a transform over game time.
using System.Collections.Generic;
using UnityEngine;

namespace AIS
{
    /// <summary>The easing curve that the scene hands in; the stand-in eases linearly.</summary>
    public class AISAnimationCurve
    {
    }

    public static class Animation2D
    {
        public enum AnimationMode { Bump, MoveFromTopToBottom, Rotate, Pulse }

        static List<Tween> tweens = new List<Tween>();
        static GameObject runner;

        class Tween
        {
            public Transform target;
            public Vector3 from, to;
            public bool scale, loop, begun;
            public float start, duration;
        }

        /// <summary>
        /// After the delay, Pulse takes the local scale to `to` (back and forth while loop) and the
        /// other modes take the local position to `to`, over duration seconds.
        /// </summary>
        public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool loop, float delay, AISAnimationCurve curve, float duration, Vector3 multiplier)
        {
            if (!runner)
            {
                runner = new GameObject("Animation2D");
                runner.AddComponent<Animation2DRunner>();
            }
            bool pulse = mode == AnimationMode.Pulse;
            tweens.Add(new Tween { target = target, to = to, scale = pulse, loop = pulse && loop, start = Time.time + delay, duration = duration });
        }

        /// <summary>Ends the target's tweens where they are.</summary>
        public static void StopAndRemoveAllAnimations(Transform target)
        {
            tweens.RemoveAll(t => t.target == target);
        }

        internal static void Step()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (Time.time < t.start)
                {
                    continue;
                }
                if (!t.begun)
                {
                    t.begun = true;
                    t.from = t.scale ? t.target.localScale : t.target.localPosition;
                }
                float done = (Time.time - t.start) / t.duration;
                if (t.loop)
                {
                    done %= 2;
                    done = done > 1 ? 2 - done : done;
                }
                else if (done >= 1)
                {
                    done = 1;
                    tweens.Remove(t);
                }
                Vector3 value = t.from + (t.to - t.from) * done;
                if (t.scale)
                {
                    t.target.localScale = value;
                }
                else
                {
                    t.target.localPosition = value;
                }
            }
        }
    }

    class Animation2DRunner : MonoBehaviour
    {
        void Update()
        {
            Animation2D.Step();
        }
    }
}

// Stand-in for DOTween (DG.Tweening): sequences of colour tweens that advance with game time each
// frame, driven by a kept "[DOTween]" object. Linear ease only.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart }

    public enum Ease { Linear }

    public class Tween
    {
        internal Material target;
        internal Color from;
        internal Color to;
        internal float duration;
        internal bool started;
    }

    public class Tweener : Tween
    {
    }

    public class Sequence : Tween
    {
        internal List<Tween> tweens = new List<Tween>();
        internal int loops = 1;
        internal float elapsed;

        public Sequence Append(Tween t)
        {
            tweens.Add(t);
            duration += t.duration;
            return this;
        }

        // Plays the tween under elapsed, each taking its start colour the first time it runs.
        internal void Advance(float deltaTime)
        {
            elapsed += deltaTime;
            float at = loops < 0 || elapsed < duration * loops ? elapsed % duration : duration;
            foreach (Tween t in tweens)
            {
                if (!t.started)
                {
                    t.started = true;
                    t.from = t.target.color;
                }
                if (at <= t.duration || t == tweens[tweens.Count - 1])
                {
                    t.target.color = Color.Lerp(t.from, t.to, at / t.duration);
                    return;
                }
                at -= t.duration;
            }
        }
    }

    public static class DOTween
    {
        internal static List<Sequence> playing = new List<Sequence>();

        public static Sequence Sequence()
        {
            if (GameObject.Find("[DOTween]") == null)
            {
                GameObject driver = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(driver);
                driver.AddComponent<DOTweenComponent>();
                playing.Clear();
            }
            Sequence s = new Sequence();
            playing.Add(s);
            return s;
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            foreach (Sequence s in DOTween.playing.ToArray())
                s.Advance(Time.deltaTime);
        }
    }

    public static class TweenSettingsExtensions
    {
        // -1 loops forever; each loop restarts from the first tween's start colour.
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            ((Sequence)(Tween)t).loops = loops;
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            Tweener t = new Tweener();
            t.target = target;
            t.to = endValue;
            t.duration = duration;
            return t;
        }
    }
}

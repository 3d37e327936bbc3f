// Replacement for the LeanTween tweening library: move (anchored position) and scale tweens with
// their own easing curves, stepped by the engine stand-in each frame, each ending exactly on its
// target.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This stub has only these six ease types, and setEase is LTDescr's only option. LeanTween itself
/// offers many more ease types and options such as delays and completion callbacks.
/// </summary>
public enum LeanTweenType { linear, easeOutCubic, easeInBack, easeOutBack, easeOutElastic, easeSpring }

public class LTDescr
{
    internal Transform target;
    internal bool anchored;
    internal Vector3 to;
    internal float time;
    Vector3 from;
    float elapsed;
    bool begun;
    LeanTweenType ease;

    public LTDescr setEase(LeanTweenType ease)
    {
        this.ease = ease;
        return this;
    }

    Vector3 value
    {
        get { return anchored ? ((RectTransform)target).anchoredPosition : target.localScale; }
        set
        {
            if (anchored) ((RectTransform)target).anchoredPosition = new Vector2(value.x, value.y);
            else target.localScale = value;
        }
    }

    /// <summary>Starts from the value at its first step; true once it has ended.</summary>
    internal bool Step(float dt)
    {
        if (!target) return true;
        if (!begun) { begun = true; from = value; }
        elapsed += dt;
        if (elapsed >= time) { value = to; return true; }
        value = from + (to - from) * Ease(ease, elapsed / time);
        return false;
    }

    static float Ease(LeanTweenType ease, float t)
    {
        const float back = 1.7f;
        switch (ease)
        {
            case LeanTweenType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
            case LeanTweenType.easeInBack: return t * t * ((back + 1f) * t - back);
            case LeanTweenType.easeOutBack: t -= 1f; return t * t * ((back + 1f) * t + back) + 1f;
            case LeanTweenType.easeOutElastic: return 1f - (float)(Math.Pow(2, -10 * t) * Math.Cos(t * 7 * Math.PI));
            case LeanTweenType.easeSpring: return 1f - (float)(Math.Exp(-5 * t) * Math.Cos(t * 2.5 * Math.PI));
            default: return t;
        }
    }
}

public static class LeanTween
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr move(RectTransform rectTransform, Vector3 to, float time)
    {
        return Add(new LTDescr { target = rectTransform, anchored = true, to = to, time = time });
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr { target = gameObject.transform, to = to, time = time });
    }

    static LTDescr Add(LTDescr tween)
    {
        tweens.Add(tween);
        return tween;
    }

    internal static void Step(float dt)
    {
        foreach (var tween in tweens.ToArray())
            if (tween.Step(dt)) tweens.Remove(tween);
    }
}

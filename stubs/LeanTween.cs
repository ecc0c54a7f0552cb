// Small working replacement for the LeanTween tween plug-in: moveY, moveLocalX, scale and value. Tweens advance
// with the engine's frames in scaled time and really change the position, the scale or call back with the colour.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
    linear
}

public class LTDescr
{
    internal GameObject target;
    internal Action<float> apply;
    internal float time;
    internal float passed;
    internal int pingPongLoops;

    /// <summary>
    /// Goes to the end and back, that many times.
    /// </summary>
    public LTDescr setLoopPingPong(int loops)
    {
        pingPongLoops = loops;
        return this;
    }

    public LTDescr setEase(LeanTweenType ease)
    {
        return this;
    }

    /// <summary>
    /// Moves the tween on; false once it has ended.
    /// </summary>
    internal bool Step(float dt)
    {
        passed += dt;
        float legs = passed / time;
        if (pingPongLoops == 0)
        {
            apply(Math.Min(legs, 1));
            return legs < 1;
        }
        if (legs >= 2 * pingPongLoops)
        {
            apply(0);
            return false;
        }
        int leg = (int)legs;
        apply(leg % 2 == 0 ? legs - leg : 1 - (legs - leg));
        return true;
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = t.position.y;
        return Add(gameObject, time, f => t.position = new Vector3(t.position.x, from + (to - from) * f, t.position.z));
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        Transform t = gameObject.transform;
        float from = t.localPosition.x;
        return Add(gameObject, time, f => t.localPosition = new Vector3(from + (to - from) * f, t.localPosition.y, t.localPosition.z));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        Transform t = gameObject.transform;
        Vector3 from = t.localScale;
        return Add(gameObject, time, f => t.localScale = Vector3.Lerp(from, to, f));
    }

    public static LTDescr value(GameObject gameObject, Action<Color> callOnUpdate, Color from, Color to, float time)
    {
        return Add(gameObject, time, f => callOnUpdate(Color.Lerp(from, to, f)));
    }

    private static LTDescr Add(GameObject gameObject, float time, Action<float> apply)
    {
        LTDescr d = new LTDescr { target = gameObject, time = time, apply = apply };
        tweens.Add(d);
        return d;
    }

    internal static void Advance(float dt)
    {
        foreach (LTDescr d in tweens.ToArray())
        {
            if (d.target == null || !d.Step(dt))
            {
                tweens.Remove(d);
            }
        }
    }
}

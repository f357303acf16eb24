// Stand-in for LeanTween (LeanTween library): the static tween calls the game makes, run on the engine stand-in's frames.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Starts tweens on GameObjects and runs them: a hidden object kept across scenes advances every
/// tween by Time.deltaTime on each frame. It is made with the first tween, and made again if the
/// engine has destroyed it.
/// </summary>
public static class LeanTween
{
    private static readonly List<LTDescr> tweens = new List<LTDescr>();
    private static LeanTweenRunner runner;

    public static LTDescr move(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.Move, to, time));
    }

    /// <summary>Moves along a path in world space (see LTDescr for how the points are read).</summary>
    public static LTDescr move(GameObject gameObject, Vector3[] to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MovePath, to, time));
    }

    public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MoveLocal, to, time));
    }

    /// <summary>Moves along a path in the parent's space.</summary>
    public static LTDescr moveLocal(GameObject gameObject, Vector3[] to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MoveLocalPath, to, time));
    }

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MoveX, new Vector3(to, 0f, 0f), time));
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MoveY, new Vector3(to, 0f, 0f), time));
    }

    public static LTDescr moveZ(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MoveZ, new Vector3(to, 0f, 0f), time));
    }

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MoveLocalX, new Vector3(to, 0f, 0f), time));
    }

    public static LTDescr moveLocalY(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MoveLocalY, new Vector3(to, 0f, 0f), time));
    }

    public static LTDescr moveLocalZ(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.MoveLocalZ, new Vector3(to, 0f, 0f), time));
    }

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.Scale, to, time));
    }

    /// <summary>Turns to these world Euler angles, each the short way round.</summary>
    public static LTDescr rotate(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.Rotate, to, time));
    }

    /// <summary>Turns to these local Euler angles, each the short way round.</summary>
    public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.RotateLocal, to, time));
    }

    public static LTDescr rotateY(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.RotateY, new Vector3(to, 0f, 0f), time));
    }

    public static LTDescr rotateZ(GameObject gameObject, float to, float time)
    {
        return Add(new LTDescr(gameObject, TweenAction.RotateZ, new Vector3(to, 0f, 0f), time));
    }

    /// <summary>Fades the colour of the Image (else the Text) on the RectTransform's object.</summary>
    public static LTDescr color(RectTransform rectTrans, Color to, float time)
    {
        return Add(new LTDescr(rectTrans == null ? null : rectTrans.gameObject, TweenAction.Color, to, time));
    }

    /// <summary>Fades the colour of the Text (else the Image) on the RectTransform's object.</summary>
    public static LTDescr textColor(RectTransform rectTransform, Color to, float time)
    {
        return Add(new LTDescr(rectTransform == null ? null : rectTransform.gameObject, TweenAction.TextColor, to, time));
    }

    /// <summary>Stops every tween of the object where it is, without calling their completion.</summary>
    public static void cancel(GameObject gameObject)
    {
        if (ReferenceEquals(gameObject, null))
        {
            return;
        }
        tweens.RemoveAll(delegate (LTDescr d) { return ReferenceEquals(d.Target, gameObject); });
    }

    private static LTDescr Add(LTDescr descr)
    {
        if (descr.Target == null)
        {
            Debug.LogError("LeanTween: the object to tween is null or destroyed");
        }
        if (runner == null)
        {
            GameObject go = new GameObject("~LeanTween");
            Object.DontDestroyOnLoad(go);
            runner = go.AddComponent<LeanTweenRunner>();
        }
        tweens.Add(descr);
        return descr;
    }

    // Tweens started during this update (by a completion) begin on the next frame. A tween
    // cancelled during this update is not advanced any more.
    internal static void Update(float dt)
    {
        LTDescr[] running = tweens.ToArray();
        foreach (LTDescr d in running)
        {
            if (!tweens.Contains(d))
            {
                continue;
            }
            bool finished;
            if (d.Advance(dt, out finished))
            {
                tweens.Remove(d);
                if (finished)
                {
                    d.Complete();
                }
            }
        }
    }
}

/// <summary>The hidden component whose Update drives every tween.</summary>
internal class LeanTweenRunner : MonoBehaviour
{
    private void Update()
    {
        LeanTween.Update(Time.deltaTime);
    }
}

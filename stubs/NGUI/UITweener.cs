// Stand-in for NGUI, written for this project: UITweener, TweenAlpha and EventDelegate.Callback.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();
}

public abstract class UITweener : MonoBehaviour
{
    public enum Style
    {
        Once
    }

    public Style style = Style.Once;
    public float duration = 1f;
    /// <summary>How far the tween is, 0..1; advanced in Update by Time.deltaTime / duration.</summary>
    public float tweenFactor;
    readonly List<EventDelegate.Callback> onFinished = new List<EventDelegate.Callback>();

    public void AddOnFinished(EventDelegate.Callback del)
    {
        onFinished.Add(del);
    }

    public void ResetToBeginning()
    {
        tweenFactor = 0f;
        OnUpdate(0f);
    }

    void Update()
    {
        tweenFactor += duration > 0f ? Time.deltaTime / duration : 1f;
        if (tweenFactor >= 1f)
        {
            tweenFactor = 1f;
            OnUpdate(1f);
            enabled = false;
            foreach (EventDelegate.Callback cb in onFinished.ToArray())
            {
                cb();
            }
            return;
        }
        OnUpdate(tweenFactor);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;
    float mValue = 1f;

    /// <summary>The current alpha; also the alpha of the widget on this object, if any.</summary>
    public float value
    {
        get
        {
            return mValue;
        }
        set
        {
            mValue = value;
            UIWidget w = GetComponent<UIWidget>();
            if (w != null)
            {
                w.color.a = value;
            }
        }
    }

    protected override void OnUpdate(float factor)
    {
        value = from + (to - from) * factor;
    }
}

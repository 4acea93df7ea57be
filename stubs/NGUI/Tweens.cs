// Stands in for NGUI's tweens (UITweener, TweenPosition, TweenScale) and UIPlayTween: no interpolation.
using System.Collections.Generic;
using UnityEngine;

// An enabled tween plays (forward unless told otherwise). It reaches its end state, turns itself
// off and fires onFinished in the first Update of a later frame than the one it was played in,
// and not before `delay` seconds have passed; `duration` is kept only as state.
public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private float mFactor;
    private bool mForward = true;
    private bool mPlaying;
    private float mPlayTime;

    public float tweenFactor
    {
        get { return mFactor; }
        set
        {
            mFactor = value < 0f ? 0f : (value > 1f ? 1f : value);
            Sample(mFactor);
        }
    }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mForward = forward;
        mPlaying = true;
        mPlayTime = Time.time;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        mPlaying = false;
        tweenFactor = mForward ? 0f : 1f;
    }

    public void SetOnFinished(EventDelegate del)
    {
        onFinished.Clear();
        onFinished.Add(del);
    }

    public void SetOnFinished(EventDelegate.Callback del) { SetOnFinished(new EventDelegate(del)); }

    public void AddOnFinished(EventDelegate del) { onFinished.Add(del); }

    public void AddOnFinished(EventDelegate.Callback del) { onFinished.Add(new EventDelegate(del)); }

    public void Update()
    {
        if (!enabled) return;
        if (!mPlaying)
        {
            Play(mForward);
            return;
        }
        if (Time.time <= mPlayTime + delay) return;
        mPlaying = false;
        tweenFactor = mForward ? 1f : 0f;
        enabled = false;
        foreach (EventDelegate del in onFinished.ToArray()) del.Execute();
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor)
    {
        transform.localPosition = from * (1f - factor) + to * factor;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Sample(float factor)
    {
        transform.localScale = from * (1f - factor) + to * factor;
    }
}

// Plays the tweens of tweenTarget (its own GameObject if none), or of its children too, whose
// tweenGroup matches; an inactive target is left alone, as NGUI does by default.
public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public int tweenGroup;
    public bool includeChildren;

    public void Play(bool forward)
    {
        GameObject go = tweenTarget != null ? tweenTarget : gameObject;
        if (!go.activeInHierarchy) return;
        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
        foreach (UITweener tween in tweens)
        {
            if (tween.tweenGroup == tweenGroup) tween.Play(forward);
        }
    }
}

// Stands in for NGUI's tweens (UITweener, TweenPosition, TweenScale) and UIPlayTween: no interpolation.
using UnityEngine;

// An enabled tween plays (forward unless told otherwise). In the first Update of a later frame
// than the one it was played in, and not before `delay` seconds have passed, it reaches its end
// state (a forward play sets `to`; nothing sets a start, so a reverse play moves nothing), turns
// itself off and fires its onFinished delegate; `duration` is kept only as state.
public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1f;

    private EventDelegate mOnFinished;
    private bool mForward = true;
    private bool mPlaying;
    private float mPlayTime;

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    internal void Play(bool forward)
    {
        mForward = forward;
        mPlaying = true;
        mPlayTime = Time.time;
        enabled = true;
    }

    public void SetOnFinished(EventDelegate del) { mOnFinished = del; }

    private void Update()
    {
        if (!enabled) return;
        if (!mPlaying)
        {
            Play(mForward);
            return;
        }
        if (Time.time <= mPlayTime + delay) return;
        mPlaying = false;
        if (mForward) ToEnd();
        enabled = false;
        if (mOnFinished != null) mOnFinished.Execute();
    }

    protected abstract void ToEnd();
}

public class TweenPosition : UITweener
{
    public Vector3 to;

    protected override void ToEnd() { transform.localPosition = to; }
}

public class TweenScale : UITweener
{
    public Vector3 to = Vector3.one;

    protected override void ToEnd() { transform.localScale = to; }
}

// Plays the tweens of its own GameObject; an inactive object is left alone, as NGUI does by
// default.
public class UIPlayTween : MonoBehaviour
{
    public void Play(bool forward)
    {
        if (!gameObject.activeInHierarchy) return;
        foreach (UITweener tween in GetComponents<UITweener>()) tween.Play(forward);
    }
}

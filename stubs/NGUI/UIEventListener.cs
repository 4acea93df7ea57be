// Stands in for NGUI's UIEventListener: the host's click/press messages reach the delegates set on it.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    // The game's own addition: whether a click plays the button sound (kept as state only).
    public bool bPlayBtnMusic = true;
    // The game's click hook: told of each click that reaches a listener, after its onClick.
    public static VoidDelegate onClickHook;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null) listener = go.AddComponent<UIEventListener>();
        return listener;
    }

    // NGUI turns off a disabled button's collider, so it gets no events.
    private bool Blocked()
    {
        UIButton button = GetComponent<UIButton>();
        return button != null && !button.isEnabled;
    }

    private void OnClick()
    {
        if (onClick != null && !Blocked()) onClick(gameObject);
        if (onClickHook != null && !Blocked()) onClickHook(gameObject);
    }

    private void OnPress(bool isPressed)
    {
        if (onPress != null && !Blocked()) onPress(gameObject, isPressed);
    }
}

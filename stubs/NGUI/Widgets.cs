// Stands in for NGUI's widgets (UIWidget, UILabel, UISprite, UIAtlas, UIProgressBar, UISlider, UIInput, UIButton): plain state, no drawing.
using System.Globalization;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
}

public class UILabel : UIWidget, IShowText
{
    private string mText = "";
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f, 1f);

    // As in NGUI, null is stored as the empty string.
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public string ShowText() { return "label \"" + mText + "\""; }
}

public class UISprite : UIWidget, IShowText
{
    public string spriteName = "";
    public UIAtlas atlas;

    public string ShowText() { return "sprite " + spriteName; }
}

public class UIAtlas : MonoBehaviour
{
}

public class UIProgressBar : MonoBehaviour, IShowText
{
    private float mValue;

    public float value
    {
        get { return mValue; }
        set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
    }

    public string ShowText() { return "value " + mValue.ToString(CultureInfo.InvariantCulture); }
}

public class UISlider : UIProgressBar
{
}

// Typed text arrives as the message OnTypeText (the host's `type PATH TEXT`); the value is
// mirrored on the input's label (the first UILabel at or below it).
public class UIInput : MonoBehaviour, IShowText
{
    private UILabel mLabel;
    private string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            mValue = value ?? "";
            if (mLabel == null) mLabel = GetComponentInChildren<UILabel>();
            if (mLabel != null) mLabel.text = mValue;
        }
    }

    private void OnTypeText(string text) { value = text; }

    public string ShowText() { return "input \"" + mValue + "\""; }
}

// A disabled button takes no clicks (UIEventListener checks isEnabled) and shows its
// disabledSprite, if one is set, on the UISprite of its own GameObject.
public class UIButton : MonoBehaviour, IShowText
{
    private bool mIsEnabled = true;
    private string mNormalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;

    public bool isEnabled
    {
        get { return enabled && mIsEnabled; }
        set { mIsEnabled = value; UpdateSprite(); }
    }

    public string normalSprite
    {
        get { return mNormalSprite; }
        set { mNormalSprite = value; UpdateSprite(); }
    }

    private void UpdateSprite()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite == null) return;
        if (mNormalSprite == null) mNormalSprite = sprite.spriteName;
        string name = isEnabled ? mNormalSprite : disabledSprite;
        if (!string.IsNullOrEmpty(name)) sprite.spriteName = name;
    }

    public string ShowText() { return isEnabled ? null : "disabled"; }
}

using UnityEngine;

/// <summary>
/// Base of the generated UI_xxxUI view scripts: a view's named widgets.
/// </summary>
public class UIScriptInfo : MonoBehaviour
{
}

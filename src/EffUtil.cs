using UnityEngine;

public class EffUtil
{
    /// <summary>
    /// Trims an effect to its root node: its child nodes are switched off.
    /// </summary>
    public static void FilterNode(GameObject root)
    {
        if (root == null)
        {
            return;
        }
        foreach (Transform child in root.transform)
        {
            child.gameObject.SetActive(false);
        }
    }
}

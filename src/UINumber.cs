/*
 * Spawns floating text and item popups from pooled prefabs. Each static Creat method takes an
 * object from UIPrefabPool, parents or places it, sets its text and activates it. Objects that get
 * a UINumber component remove themselves: Start hooks DestroyGo to the end of their TweenPosition.
 * CreatUINumberEx adds no UINumber, and CreatUINumberForFight instead destroys its object after a
 * fixed time.
 */
using UnityEngine;
using Utility;

public class UINumber : MonoBehaviour
{
    public static void CreatUINumber(Transform pos, string showString, float delay = 0)
    {
       // The pool gets no parent here; SetPos then parents the text under pos at its local origin
       // with unit scale.
       GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowText, null);
       go.AddComponent<UINumber>();
         SetPos(go,pos);
         go.SetActive(true);
         SetShowString(go,showString);
         // A nonzero delay is added to each tweener on the root object, so a delay of 0.5 on a
         // tween already delayed 0.2 starts it after 0.7 seconds.
         if(delay != 0)
         {
            UITweener[] tweeners = go.GetComponents<UITweener>();
            foreach(var tweener in tweeners)
            {
               tweener.delay += delay;
            }
         }
    }
    public static void CreatUINumberCrit(Transform pos, string showString, Color colorTop,Color colorBottom)
    {
       GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowCrit2, null);
       go.AddComponent<UINumber>();
         SetPos(go,pos);
         go.SetActive(true);
       // The text and gradient colours are set only when the prefab root has a UILabel.
       UILabel crit = go.GetComponent<UILabel>();
       if (crit != null)
       {
           crit.text = showString;
           crit.gradientTop = colorTop;
           crit.gradientBottom = colorBottom;
       }
    }
    public static void CreatUINumberCritEx(Transform pos, string showString)
    {
        // Unlike CreatUINumberCrit, the pool receives pos.gameObject as parent and SetPos is not
        // called, so position and scale come from the pool and prefab.
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowCrit2, pos.gameObject);
        go.SetActive(true);
        go.AddComponent<UINumber>();
        UILabel crit = go.GetComponent<UILabel>();
        if (crit != null)
        {
            crit.text = showString;
        }
    }
    public static void CreatUINumberEx(Transform pos, string showString)
    {
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.GetItemSimple, pos.gameObject);
        go.SetActive(true);
        // showString must hold at least three ';'-separated parts. For "Sword;1001;x" the label
        // shows "Sword" and the icon is set up for item 1001. int.Parse throws if the second part
        // is not a number.
        string[] stype = showString.Split(';');
        if (stype.Length >= 3)
        {
            UILabel lab = go.transform.FindChild("uipos").FindChild("Label_Item").GetComponent<UILabel>();
            if (lab != null)
            {
                lab.text = stype[0];
            }
            Transform t_gomain = go.transform.FindChild("uipos").FindChild("GameObject_iconpos");
            if (t_gomain != null)
            {
                GameObject t_go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                t_go.transform.parent  = t_gomain;
                t_go.transform.localScale = Vector3.one;
                t_go.transform.localPosition = Vector3.zero;
                t_go.SetActive(true);
				
                t_go.AddComponent<UIEquipPro>().SetItemPro(int.Parse(stype[1]));
            }
        }
    }

    public static void CreatUINumberForFight(string showString, float fTime)
    {
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShowSkillName, Mgr.UI.Root.gameObject);
        UI_ShowSkillNameUI script = go.GetComponent<UI_ShowSkillNameUI>();
        // In low-quality mode every enabled tweener under the object is switched off and both
        // normal titles are hidden. The low-quality title is shown only in that mode.
        var bLowQuality = (PreformanceStrategy.Instance.customPreformanceLv == PreformanceStrategy.PreformanceLv.Low);
        if(script)
        {
            script.m_Label_ShowSkillName.text = showString;
            script.m_Label_ShowSkillName2.text = showString;
            script.m_Label_ShowSkillName_LQ.text = showString;
            if(bLowQuality)
            {
                UITweener[] tweeners = script.GetComponentsInChildren<UITweener>();
                foreach(var tweener in tweeners)
                {
                    if(tweener.enabled)
                    {
                        tweener.enabled = false;
                    }
                }
                script.m_Title1.SetActive(false);
                script.m_Title2.SetActive(false);
            }
            if(script.m_TitleLowQuality.activeSelf != bLowQuality)
            {
                script.m_TitleLowQuality.SetActive(bLowQuality);
            }
        }
        if(!go.activeSelf)
        {
            go.SetActive(true);
        }
        // The object is destroyed after fTime seconds whatever state its tweens are in.
        GameObject.Destroy(go, fTime);
    }


    #region 内部方法实现
    static void SetPos(GameObject go,Transform pos)
    {
        go.transform.parent = pos;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1,1,1);
    }

    static  void SetShowString(GameObject go,string showString)
    {
        go.GetComponent<UILabel>().text = showString;
    }
    public static void CreatFailureText(Transform pos, string showString)
    {
        GameObject go = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowTextFailure, pos.gameObject);
        go.SetActive(true);
        go.AddComponent<UINumber>();
        SetShowString(go, showString);
    }
    public void DestroyGo()
    {
        GameObject.Destroy(gameObject);
    }
    /// <summary>
    /// Needs a TweenPosition on the same object. DestroyGo is bound by name through EventDelegate,
    /// so renaming that method breaks the self-destruction.
    /// </summary>
    void Start()
    {
        GetComponent<TweenPosition>().SetOnFinished(new EventDelegate(this,"DestroyGo"));
    }
    #endregion
}

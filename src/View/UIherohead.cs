using UnityEngine;

/// <summary>
/// Shows a hero's head on a UI_HeroHead2 object: the player's own head picture when a head ID is
/// given, else the hero's picture from the hero table.
/// </summary>
public class UIherohead : MonoBehaviour
{
    public void SetHeroHeadEx_Simple(HeroInfo_Simple info, int nHeadID)
    {
        UISprite head = transform.FindChild("Sprite_HeroHead").GetComponent<UISprite>();
        if (nHeadID != 0)
        {
            StaticMethod.SetPlayHeadPic(head, nHeadID);
        }
        else
        {
            head.spriteName = CData_Hero.GetInstance().GetValue_ByID(info.m_heroID).m_HeadPic;
        }
    }
}

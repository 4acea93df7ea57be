using UnityEngine;

namespace Utility
{
    /// <summary>
    /// Marks an item icon with the item's property.
    /// </summary>
    public class UIEquipPro : MonoBehaviour
    {
        public int m_nItemPro;

        public void SetItemPro(int nItemPro)
        {
            m_nItemPro = nItemPro;
        }
    }
}

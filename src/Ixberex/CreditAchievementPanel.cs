/*
 * Shows one row per achievement in a scroll list: on open it clones a template row for each entry
 * of the saved achievement map, and when the achievement-checked event fires it asks every clone
 * to refresh itself by its position. Closing destroys the clones, so each open builds the list
 * again from current data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace Ixberex
{
    /// <summary>
    /// 成就领取弹窗
    /// </summary>
    public class CreditAchievementPanel : AbstractPanel
    {
        [SerializeField]
        UnityEngine.UI.Text m_TxtTitle;
        [SerializeField]
        Button m_BtnBack;
        [SerializeField]
        CreditAchieveItemBase m_ItemBase;
        [SerializeField]
        ScrollRect m_Scroll;


        List<GameObject> m_ObjItems = new List<GameObject>();

        protected override void OnUIInit()
        {
            m_BtnBack.onClick.AddListener(OnClickBack);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            RegisterEvent(CreditEventID.OnCreditAchievementChecked, UpdateItems);
            InitItems();
        }

        protected override void OnClose()
        {
            base.OnClose();
            // Clones are destroyed and the list emptied so the next InitItems does not add a
            // second set of rows.
            m_ObjItems.ForEach(p => { Destroy(p); });
            m_ObjItems.Clear();
        }

        void InitItems()
        {
            int index = 0;
            foreach (var item in DataClassHandler<CreditLocalData>.data.achievementData.GetAchieveMap().Values)
            {
                GameObject go = Instantiate(m_ItemBase.gameObject);
                go.transform.parent = m_Scroll.content;
                go.transform.ResetTrans();
                m_ObjItems.Add(go);
                go.GetComponent<CreditAchieveItemBase>().UpdateItem(this, item, index);
                index++;
            }
            // The template stays in the scene only as a hidden source for clones.
            m_ItemBase.gameObject.SetActive(false);
        }

        void UpdateItems(int key, params object[] args)
        {
            for (int i = 0; i < m_ObjItems.Count; i++)
            {
                m_ObjItems[i].GetComponent<CreditAchieveItemBase>().UpdateItem(this, i);
            }
        }

        void OnClickBack()
        {
            CloseSelfPanel();
        }
    }
}

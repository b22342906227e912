/*
 * Builds the list of jackpot tasks to show and binds each child chance item to one of them by
 * position.
 */
using System.Collections.Generic;
using UnityEngine;

using Ixberex;
using SydaTia.Game;

public class CreditJackpotMoreChanceContainer : MonoBehaviour
{
    private List<TDCreditJPTask> m_JPTaskList = new List<TDCreditJPTask>();

    public CreditMoreChanceItemBase[] m_ChanceItemArray;

    public void Init(AbstractPanel panel)
    {
        m_ChanceItemArray = GetComponentsInChildren<CreditMoreChanceItemBase>();

        m_JPTaskList.Add(TDCreditJPTaskTable.GetJPTaskShowByLevel(CreditJackpotData.data.m_CurrentLvlDrawIndex));
        m_JPTaskList.AddRange(TDCreditJPTaskTable.GetGlobalJpTask());

        for (int i = 0; i < m_ChanceItemArray.Length; ++i)
        {
            // Items and tasks are paired by index, so item 0 gets the level task and later items
            // get global tasks in table order.
            m_ChanceItemArray[i].InitData(m_JPTaskList[i].id, panel);
        }
    }
}

/*
 * Builds a coin leaderboard when opened. Server ranking entries and any remotely configured
 * entries go into one list, which is sorted by value from highest to lowest and fed to a recycled
 * list view. The player's own 1-based position is shown, or a not-ranked label if their id is
 * absent.
 */
using System;
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

namespace Ixberex
{
    public class CreditRankPanel : AbstractPanel
    {
        [SerializeField] private Text m_TxtTitle;
        [SerializeField] private Text m_TxtSelf;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private ScrollRect m_Scroll;
        [SerializeField] private USimpleListView m_LstView;

        private List<RankData> m_LstRankDatas;

        protected override void OnUIInit()
		{
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);
            // The list is created once and cleared on every open, so a reopen never shows stale
            // rows before the request returns.
            m_LstRankDatas = new List<RankData>();
		}

		protected override void OnPanelOpen(params object[] args)
		{
            base.OnPanelOpen(args);
            OpenDependPanel(EngineUI.MaskPanel);

            m_LstView.SetCellRenderer(OnCellRenderer);
            m_LstRankDatas.Clear();
            TSingleton<CreditServerMgr>.S.RequestUserRanking(CreditDefine.RANKING_DEFAULT_COUNT, (data) =>{
                    if(data.data != null && data.data.Count > 0)
                    {
                        for(int i = 0; i < data.data.Count; i ++)
                        {
                            // Coin counts are stored as strings, so the sort below has to parse
                            // them back to numbers.
                            m_LstRankDatas.Add(new RankData(data.data[i].name, data.data[i].coin.ToString(), data.data[i].id));
                        }
                    }
                    if(TSingleton<CreditRemoteConfMgr>.S.rankingParamHandler != null && TSingleton<CreditRemoteConfMgr>.S.rankingParamHandler.GetRankDatas() != null)
                    {
                        // Configured entries are merged in before sorting, so they take rank
                        // positions like real players.
                        m_LstRankDatas.AddRange(TSingleton<CreditRemoteConfMgr>.S.rankingParamHandler.GetRankDatas());
                    }
                    m_LstRankDatas.Sort((a, b) =>{
                        // Comparing b to a sorts in descending order. For example, values "300",
                        // "1200" and "50" end up ordered 1200, 300, 50. Each value must parse as a
                        // double.
                        return double.Parse(b.value).CompareTo(double.Parse(a.value));
                    });
                    // The cell count is fixed at the default ranking size, not at the list length.
                    // Cells past the end of the list get null data in OnCellRenderer.
                    m_LstView.SetDataCount(CreditDefine.RANKING_DEFAULT_COUNT);
                    int myRank = FindSelfRank();
                    m_TxtSelf.text = string.Format("我的排名:{0}", myRank < 0 ? "未上榜" : myRank.ToString());
                }, false, "coin");
        }

        /// <summary>
        /// Returns the 1-based index of the first entry whose id matches the local user id. It
        /// returns -1 when that id is empty or not found, for example when the player sits third in
        /// the sorted list and the call returns 3.
        /// </summary>
        private int FindSelfRank()
        {
            for(int i = 0; i < m_LstRankDatas.Count; i ++)
            {
                if(!string.IsNullOrEmpty(DataClassHandler<CreditLocalData>.data.userId) && m_LstRankDatas[i].id == DataClassHandler<CreditLocalData>.data.userId)
                {
                    return i + 1;
                }
            }
            return -1;
        }

        protected override void OnClose()
		{
            base.OnClose();
        }

        private void OnClickClose()
        {
            CloseSelfPanel();
        }

        private void OnCellRenderer(Transform trsRoot, int index)
        {
            var itemObj = trsRoot.GetComponent<CreditRankItemBase>();
			if (itemObj == null)
			{
				return;
			}

			itemObj.SetItem(this, index, index < m_LstRankDatas.Count ? m_LstRankDatas[index] : null);
        }

        public class RankData{
            public string id, name, value;
            public RankData(string name, string value, string id = "")
            {
                this.id = id;
                this.name = name;
                this.value = value;
            }
        }
    }
}

/*
 * Runs a prize wheel built from the wheel table. Opening creates one rotated slice per table row,
 * and closing destroys the slices. A spin uses up a chance, picks a target row, and rotates the
 * slice parent so that row lands at angle zero. When the spin ends, the row's handler is applied
 * to its amount.
 */
using System;
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
using SydaTia.Game;
using SydaTia;

namespace Ixberex
{
    public class CreditWheelPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnWheel, m_BtnBack;
        [SerializeField] private GameObject m_ObjItemBase;
        [SerializeField] private Transform m_TrsItemParent;
        [SerializeField] private Text m_TxtPts;
        [SerializeField] private Text m_TxtWheelCount;

        private bool m_IsWheeling;
        private List<GameObject> m_ObjItems = new List<GameObject>();
        /// <summary>
        /// The angle added to every slice's rotation and subtracted again from the spin target.
        /// Slice positions and the landing angle stay consistent only while both use this same
        /// value.
        /// </summary>
        private float m_Offset = 22.5f;
        private int m_WheelPiece = 8;
        private int m_RewardId;
        protected override void OnUIInit()
		{
            m_BtnBack.onClick.AddListener(OnClickBack);
            m_BtnWheel.onClick.AddListener(OnClickWheel);
            // The table's row count replaces the default of 8, so each slice covers 360 divided by
            // that count.
            m_WheelPiece = TDCreditWheelTable.count;
        }

		protected override void OnPanelOpen(params object[] args)
		{
            
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditPtUpdate, UpdateWheelCount);
            InitWheelContent();
            UpdateWheelCount();
        }

        protected override void OnClose()
		{
            base.OnClose();
            // The slices are destroyed on close because InitWheelContent creates new ones on every
            // open.
            m_ObjItems.ForEach(delegate(GameObject p){
                UnityEngine.Object.Destroy(p);
            });
            m_ObjItems.Clear();
            
        }

        private void InitWheelContent()
        {
            float pieceAngle = 360f / m_WheelPiece;
            for(int i = 0; i < m_WheelPiece; i ++)
            {
                
                TDCreditWheel conf = TDCreditWheelTable.dataList[i];
                GameObject go = GameObject.Instantiate(m_ObjItemBase, m_TrsItemParent);
                go.transform.localPosition = Vector3.zero;
                // Slice i is rotated by pieceAngle times i plus the offset; with 8 rows, slice 3
                // sits at 157.5 degrees.
                go.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, pieceAngle * i + m_Offset));
                go.GetComponent<CreditWheelItemBase>().UpdateItem(this, conf, i);
                
                m_ObjItems.Add(go);
            }
        }

        private void UpdateWheelCount(int key = 0, params object[] args)
        {
            m_TxtWheelCount.text = string.Format("{0}", DataClassHandler<CreditLocalData>.data.wheelData.chance);
            m_TxtPts.text = string.Format("{0}:\n{1}", TDCreditLanguageTable.GetFormat("points_yourpoints"), DataClassHandler<CreditLocalData>.data.strPt);
        }

        private void OnClickBack()
        {
            // Closing is ignored mid-spin, so the completion callback never runs on a closed
            // panel.
            if(!m_IsWheeling)
                CloseSelfPanel();
        }

        private void OnClickWheel()
        {
            if(m_IsWheeling) return;
            // The spin starts only when CalcWheelChance(1) returns true; the count text is
            // refreshed before the wheel turns.
            if(DataClassHandler<CreditLocalData>.data.wheelData.CalcWheelChance(1))
            {
                UpdateWheelCount();
                GoWheeling();
            }
        }

        private void GoWheeling(bool free = true)
        {
            m_IsWheeling = true;
            float pieceAngle = 360f / m_WheelPiece;
            m_RewardId = TSingleton<CreditWheelMgr>.S.GetRandomTarId();
            Log.i(m_RewardId);
            float lastEulerZ = m_TrsItemParent.eulerAngles.z;
            // The end angle is absolute, so the row lands the same way whatever the start angle.
            // There are 4 to 6 full turns, because Unity's integer Range excludes 7. For example,
            // with 8 rows, target 3 and 5 turns, the end is 1800 - 135 - 22.5 = 1642.5. Adding
            // slice 3's own 157.5 gives 1800, which is angle zero.
            m_TrsItemParent.DORotate( new Vector3(0, 0, 360 * UnityEngine.Random.Range(4, 7) - m_RewardId * pieceAngle - m_Offset), 4.5f, RotateMode.FastBeyond360).OnUpdate(() =>{
                float currEulerZ = m_TrsItemParent.eulerAngles.z;
                float localEulerZ = 0;
                // Measures how far the wheel has turned since lastEulerZ, wrapping past 360. For
                // example, moving from 350 to 20 counts as 30 degrees.
                if(currEulerZ >= lastEulerZ)
                {
                    localEulerZ = currEulerZ - lastEulerZ;
                }
                else
                {
                    localEulerZ = 360 - lastEulerZ + currEulerZ;
                }
                // lastEulerZ moves forward once the wheel has turned at least 35 degrees since it
                // was last set.
                if(localEulerZ >= 35f)
                {
                    lastEulerZ = m_TrsItemParent.eulerAngles.z;
                }
            }).OnComplete(() =>{
                // The flag is cleared before the reward is handled, so back and spin work again
                // once the result is applied.
                m_IsWheeling = false;
                OnWheelComplete();
            }).SetEase(Ease.InOutCubic);
        }

        private void OnWheelComplete()
        {
            TDCreditWheel reward = TDCreditWheelTable.dataList[m_RewardId];
            // Rows with a zero or negative amount give nothing and skip the interstitial ad. The
            // count text is still refreshed.
            if(reward.amount > 0)
            {
                // The handler type is chosen by the row's handlerName and receives the row's
                // amount.
                CustomExtensions.CreateHandler<CreditWheelHandler>(reward.handlerName).Handle(reward.amount);
                AdDisplayer.Builder().SetPlacementID("MainInter").Show("CreditWheelInter");
            }
            UpdateWheelCount(0);
        }
    }
}

/*
 * Shows the daily task list and a combined reward button. The button has three states: claimable
 * with an animation, already claimed, or locked with a completed-out-of-total progress text. The
 * state is rebuilt on open and whenever a daily-clear or reward-verified event fires, so a claim
 * is shown only after the server confirms it.
 */
using System;
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using DG;

namespace Ixberex
{
    public class CreditTaskPanel : AbstractAnimPanel
    {
        [SerializeField] private Button m_BtnTotalReward;
        [SerializeField] private DOTweenAnimation m_AnimReward;
        [SerializeField] private Text m_TxtReward;
        [SerializeField] private Text m_TxtTitle;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private CreditDailyTaskGroup m_GroupDaily;

        protected override void OnUIInit()
		{
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnTotalReward.onClick.AddListener(OnClickReward);
        }

		protected override void OnPanelOpen(params object[] args)
		{
            base.OnPanelOpen(args);
            OpenDependPanel(EngineUI.MaskPanel);
            
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditTaskDailyClear, SetTotalRewardState);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditTaskRewardVerified, SetTotalRewardState);
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskRedPoint, false);
            m_GroupDaily.InitItems(this);
            SetTotalRewardState(0);
        }

        protected override void OnClose()
		{
            base.OnClose();
            // The task group's items are cleared on close, because InitItems builds them again on
            // the next open.
            m_GroupDaily.ClearItems();
        }

        private void OnClickClose()
        {
            CloseSelfPanel();
        }

        private void OnClickReward()
        {
            // Only sends the claim. The button changes state later, when the reward-verified event
            // reruns SetTotalRewardState.
            TSingleton<CreditServerMgr>.S.MissionSubmit(CreditUtils.GetStagedMissionId("daily_clear"), 0, 0, 1);
        }

        private void SetTotalRewardState(int key, params object[] args)
        {
            // The pulse animation is paused first, so it plays only in the claimable branch below.
            m_AnimReward.DOPause();
            if(DataClassHandler<CreditLocalData>.data.taskData.IsTasksAllComplete())
            {
                if(!DataClassHandler<CreditLocalData>.data.taskData.isTotalReward)
                {
                    m_AnimReward.DOPlay();
                    m_BtnTotalReward.interactable = true;
                    // Claimable state: the button is enabled and shows a red "claim reward" label.
                    m_TxtReward.text = "领取奖励";
                    m_TxtReward.color = Helper.String2ColorHex("BE230F");
                    
                }
                else
                {
                    m_BtnTotalReward.interactable = false;
                    // Claimed state: the button is disabled and shows a grey "claimed" label.
                    m_TxtReward.text = "已领取";
                    m_TxtReward.color = Helper.String2ColorHex("464646");
                }
                // Both completed states restore the button's normal white tint, which the locked
                // branch below replaces.
                m_BtnTotalReward.targetGraphic.color = Color.white;
            }
            else
            {
                m_BtnTotalReward.interactable = false;
                m_BtnTotalReward.targetGraphic.color = Helper.String2ColorHex("C38D8D");
                m_TxtReward.color = Helper.String2ColorHex("FFE15C");
                // The locked label shows progress, such as 3 of 5, as completed tasks out of all
                // daily tasks, with the completed count in blue.
                m_TxtReward.text = string.Format("完成<color=#1fbbfc>{0}</color>/{1}任务后领取", DataClassHandler<CreditLocalData>.data.taskData.GetTaskCompleteCount(), DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap().Count);
            }
        }
    }
}

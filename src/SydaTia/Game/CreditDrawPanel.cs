/*
 * Runs the daily draw panel. Opening it subscribes to OnDrawComplete so the remaining-count text
 * stays current, and resets to the idle animation. A draw click is refused while a draw is running
 * or no daily count is left; otherwise DoDraw runs directly or after a rewarded ad. DoDraw plays
 * the "catch" Spine animation and posts two timers. At half the animation's length one shows a
 * random egg sprite and picks a target id; at its full length the other claims that id's reward
 * and resets. While m_Drawing is set, close and back presses are ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;
using Spine.Unity;

namespace SydaTia.Game
{
    public class CreditDrawPanel : AbstractPanel
    {
        #region 常量&变量
        [SerializeField]
        private SkeletonGraphic m_SpineGraph = null;
        [SerializeField]
        private Image m_ImgEgg = null;
        [SerializeField]
        private Button m_BtnClose = null;
        [SerializeField]
        private Button m_BtnDraw = null;
        [SerializeField]
        private Text m_TxtLeft = null;

        private int m_DrawId;
        private bool m_Drawing;
        /// <summary>
        /// -1 marks no pending timer; DoDraw cancels any positive id before posting a new one.
        /// </summary>
        private int m_DrawTimer = -1;
        private int m_DrawRewardTimer = -1;
        /// <summary>
        /// Keys run 0..3 and one is chosen with RandomHelper.Range(0, Count), so keys must stay
        /// consecutive from 0.
        /// </summary>
        private Dictionary<int, string> m_DictEggColors = null;

        #endregion

        #region Overrides

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnDraw.onClick.AddListener(OnClickDraw);

            m_DictEggColors = new Dictionary<int, string>();
            m_DictEggColors.Add(0, "紫");
            m_DictEggColors.Add(1, "金");
            m_DictEggColors.Add(2, "红");
            m_DictEggColors.Add(3, "蓝");
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            OpenDependPanel(EngineUI.MaskPanel);

            RegisterEvent(CreditEventID.OnDrawComplete, UpdateDrawInfo);

            ResetDraw();
            // Called directly with key 0 so the text is filled before any OnDrawComplete event
            // arrives.
            UpdateDrawInfo(0);
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        #endregion

        #region 逻辑

        // 关闭界面
        private void OnClickClose()
        {
            if (m_Drawing)
            {
                return;
            }
            CloseSelfPanel();
        }

        // 点击抽奖
        private void OnClickDraw()
        {
            if (m_Drawing || DataClassHandler<CreditLocalData>.data.drawData.dailyCount <= 0)
            {
                return;
            }
            // 前四次不出视频
            if (DataClassHandler<CreditLocalData>.data.drawData.dailyCount > TDCreditConstTable.GetKeyInt("DAILY_DRAW_LIMIT") - 4)
            {
                DoDraw(false);
                return;
            }
            // DoDraw is handed to PlayAd as its callback and runs only when that callback fires.
            CustomExtensions.PlayAd("DoDraw", DoDraw, "Reward0", "MainReward");
        }

        // 抽奖
        private void DoDraw(bool click = false)
        {
            // Set before the timers are posted, so repeat clicks and close requests are rejected
            // for the whole animation.
            m_Drawing = true;
            Spine.Animation catchAnim = m_SpineGraph.Skeleton.Data.FindAnimation("catch");
            m_SpineGraph.AnimationState.SetAnimation(0, "catch", false);
      
            if (m_DrawTimer > 0)
            {
                Timer.S.Cancel(m_DrawTimer);
            }
            // The half-way callback cancels its own timer and sets the id to -1, so a later DoDraw
            // does not cancel a finished timer.
            m_DrawTimer = Timer.S.Post2Scale((count) =>
            {
                m_ImgEgg.sprite = FindSprite(m_DictEggColors[RandomHelper.Range(0, m_DictEggColors.Count)]);
                m_ImgEgg.gameObject.SetActive(true);
                // Chosen at half duration and read by OnDrawOver at full duration, so this must
                // fire before the reward timer.
                m_DrawId = TSingleton<CreditDrawMgr>.S.GetRandomTarId();
                Timer.S.Cancel(m_DrawTimer);
                m_DrawTimer = -1;
            }, catchAnim.Duration / 2);
            // 显示宝箱
            if (m_DrawRewardTimer > 0)
            {
                Timer.S.Cancel(m_DrawRewardTimer);
            }
            m_DrawRewardTimer = Timer.S.Post2Scale(OnDrawOver, catchAnim.Duration);
        }

	    private void OnDrawOver(int count)
	    {
		    // After ResetDraw clears m_Drawing, a late callback does nothing and no reward is
		    // claimed twice.
		    if (m_Drawing)
		    {
                TSingleton<CreditDrawMgr>.S.GetDrawReward(m_DrawId);
			    ResetDraw();
                Timer.S.Cancel(m_DrawRewardTimer);
                m_DrawRewardTimer = -1;
		    }
	    }

	    // 重置抽奖
	    private void ResetDraw()
	    {
		    m_Drawing = false;
		    m_ImgEgg.gameObject.SetActive(false);
		    m_SpineGraph.AnimationState.SetAnimation(0, "idle", true);
	    }
        private void UpdateDrawInfo(int key, params object[] args)
        {
            m_TxtLeft.text = string.Format("剩余{0}次", DataClassHandler<CreditLocalData>.data.drawData.dailyCount);
        }

	    /// <summary>
	    /// 点击返回键
	    /// </summary>
	    public override BackKeyCodeResult OnBackKeyDown()
	    {
		    // Back goes through the same m_Drawing check as the close button, but the key is
		    // reported as handled either way.
		    OnClickClose();
		    return BackKeyCodeResult.PROCESS_AND_BLOCK;
	    }
        #endregion
    }
}

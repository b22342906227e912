/*
 * Shows one row of the jackpot task list and claims its reward. InitData picks the task data by
 * id, registers three events through the owning panel's RegisterEvent, and draws the row. A click
 * on an ad-limited task (limitType 1) plays a ready rewarded ad; in its callback it sends the
 * CheckActAdShow trigger and then requests the reward. Other types request the reward directly. A
 * jackpot-done event with this task's portId grants the reward and moves the row to the next task
 * below id 36. Update redraws ad-limited rows each frame so the countdown text advances.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class CreditMoreChanceItemBase : MonoBehaviour
    {
        [SerializeField] private Text m_TitleTxt;
        [SerializeField] private Text m_LimitTxt;
        [SerializeField] private Button m_GetBtn;
        [SerializeField] private Text m_ButtonTxt;

        /// <summary>
        /// Read without null checks by Update, the click handler and every event handler, so
        /// InitData has to run before any of them.
        /// </summary>
        private CreditJPTaskData M_JPdata = null;

        /// <summary>
        /// Events are registered through this panel rather than on the EventSystem directly.
        /// </summary>
        private AbstractPanel m_Panel;

        /// <summary>
        /// 绑定事件
        /// </summary>
        private void Awake()
        {
            m_GetBtn.onClick.AddListener(OnGetBtnClick);
        }

        /// <summary>
        /// 领取按钮点击事件
        /// </summary>
        private void OnGetBtnClick()
        {
            if (M_JPdata.MConf.limitType == 1)//看视频
            {
                if (CustomExtensions.IsAdReady("Reward0"))
                {
                    CustomExtensions.PlayAd("ActDaily", isClick =>
                    {
				        // The trigger is sent before RequestReward, both only after the ad
				        // callback fires.
				        TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckActAdShow);//就任务1，点击按钮出现广告，先检测有没有广告在看，再看视频
                        M_JPdata.RequestReward();
                    }, "Reward0", "MainReward");
                }
                else
                {
                    TSingleton<FloatMessage>.S.ShowMsg("视频还未准备好");
                }
            }
            else //截图， 不截图
            {
                M_JPdata.RequestReward();
            }
            // This redraw runs right after the click; for ad tasks the ad result reaches the row
            // later through events and Update.
            UpdateUI();
        }

        #region 初始化界面
        public void InitData(int taskid, AbstractPanel panel)
        {
            m_Panel = panel;
            M_JPdata = DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas()[taskid];//初始化时的参数
            RegisterInterestEvent();
            UpdateUI();
        }

        /// <summary>
        /// 注册事件
        /// </summary>
        private void RegisterInterestEvent()
        {
            m_Panel.RegisterEvent(CreditEventID.OnJackPotActDone, OnJackpotActDone);
            m_Panel.RegisterEvent(CreditEventID.OnCreditTaskTrigger, OnCreditTaskTrigger);

            m_Panel.RegisterEvent(CreditEventID.OnCreditRequestTimeout, OnCreditRequestTimeout);
        }

        /// <summary>
        /// 请求事件过时
        /// </summary>
        private void OnCreditRequestTimeout(int key, params object[] param)
        {
            // 超时处理
            if (param != null && param.Length > 0)
            {
                // Two checks both apply: the event's port must equal the shared m_ADTask port, and
                // this row must be the task that owns that port.
                if (param[0].ToString().Equals(DataClassHandler<CreditJackpotData>.data.m_ADTask.portId) 
                    && M_JPdata.portId == DataClassHandler<CreditJackpotData>.data.m_ADTask.portId)
                {
                    M_JPdata.GetReward();
                    TSingleton<FloatMessage>.S.ShowMsg("获得" + M_JPdata.m_title);
                }
            }
        }

        /// <summary>
        /// 任务触发事件
        /// </summary>
        private void OnCreditTaskTrigger(int key, params object[] param)
        {
            UpdateUI();
        }

        /// <summary>
        /// 激活时间触发
        /// </summary>
        private void OnJackpotActDone(int key, params object[] param)
        {
            // 激励视频结束
            if (param != null && param.Length > 0)
            {
                if(param[0].ToString() != M_JPdata.portId)
                    return;
                M_JPdata.GetReward();
                TSingleton<FloatMessage>.S.ShowMsg("获得" + M_JPdata.m_title);
                // For example, rewarding task 35 switches this row to task 36, while task 36 stays
                // in place; the next data is found by indexing with m_Taskid + 1.
                if (M_JPdata.m_Taskid < 36)//继续增加下一个任务
                {
                    M_JPdata = DataClassHandler<CreditJackpotData>.data.GetCreditJPTaskDatas()[M_JPdata.m_Taskid + 1];
                    UpdateUI();
                }
                UpdateUI();
            }
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        private void UpdateUI()
        {
            m_TitleTxt.text = M_JPdata.m_title;
            m_LimitTxt.text = M_JPdata.m_Des;
            m_GetBtn.interactable = GetBtnState();
            // Type 0 and any type other than 1 show the same claimed/unclaimed text; type 1 is
            // drawn by UpdateADUI.
            if (M_JPdata.MConf.limitType == 0)
            {
                m_ButtonTxt.text = M_JPdata.rewarded? "已领取" : "领取";
            }
            else if (M_JPdata.MConf.limitType == 1)//限制相应
            {
                UpdateADUI();
            }
            else
            {
                m_ButtonTxt.text = M_JPdata.rewarded? "已领取" : "领取";
            }
        }
        /// <summary>
        /// 按钮状态
        /// </summary>
        /// <returns></returns>
        public bool GetBtnState()
        {
            // Claimable only once completed and not yet rewarded.
            return M_JPdata.completed && !M_JPdata.rewarded;
        }
        #endregion

        /// <summary>
        /// 更新Ad界面
        /// </summary>
        private void Update()
        {
            // Redrawn every frame so the remaining-time string stays current.
            if (M_JPdata.MConf.limitType == 1)//限制相应
            {
                UpdateADUI();
            }
        }
        public void UpdateADUI()
        {
            // With no chance left the row shows "come back tomorrow" and keeps the interactable
            // state UpdateUI set.
            if (M_JPdata.hasChance)
            {
                m_GetBtn.interactable = GetBtnState();
                if (!M_JPdata.completed)
                {
                    // When the handler allows continuing, the button is enabled even though the
                    // task is not completed, overriding GetBtnState.
                    if (M_JPdata.handler.m_CanContiune)
                    {
                        m_ButtonTxt.text = "领取";
                        m_GetBtn.interactable = true;//可以点击
                    }
                    else
                        m_ButtonTxt.text = M_JPdata.handler.GetRemainTimeStr();
                }
                else if (M_JPdata.completed && !M_JPdata.rewarded)
                {
                    m_ButtonTxt.text = "领取";
                }
                else
                {
                    m_ButtonTxt.text = "领取";
                }
            }
            else
            {
                m_ButtonTxt.text = "明天再来";
            }
        }
    }
}

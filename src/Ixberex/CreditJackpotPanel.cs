/*
 * Runs the credit jackpot screen. It wires the back, rule and draw buttons, shows the remaining
 * draw count from the shared CreditJackpotData, and hands each draw to CreditDrawGroup while a
 * mask blocks input. Opening the panel checks for a new round, sets the title art and the round's
 * date range, and starts a ticker. In the ticker, three self-rescheduling timers push formatted
 * messages into a queue, and a repeating timer feeds one message at a time into a text tween
 * across the scroll bar. Closing removes the back and draw listeners, kills the tween and cancels
 * the ticker timers.
 */
using System;
using SydaTia.Game;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EasyMobile;
using System.Collections.Generic;
using Ixberex;
using System.Globalization;

namespace Ixberex
{
    public class CreditJackpotPanel : AbstractPanel
    {
        #region UIComponent

        [SerializeField] private ScrollRect m_Scroll;
        [SerializeField] private Button m_BtnBack0;
        [SerializeField] private Button m_BtnRule;

        [Header("--------抽奖--------")]
        [SerializeField] private CreditDrawGroup m_DrawGroup;

        [SerializeField] private Button m_BtnDraw;
        [SerializeField] private Text m_TextBtn;
        [SerializeField] private Text m_TextDrawNum;
        [SerializeField] private Image m_ImgTitleText;
        [SerializeField] private Image m_ImgTitleIcon;

        [SerializeField] private GameObject m_MaskGo;

        [SerializeField] private CreditJackpotMoreChanceContainer m_MoreContainer;
        [SerializeField] private CreditMyPrizeGroup m_PrizeGroup;
        [SerializeField] private Text m_TextTimeRound;

        [SerializeField] private GameObject m_ScrollBarRoot;
        [SerializeField] private Text m_ScrollBarText;

  

        #endregion

        /// <summary>
        /// Prize category that selects the title art. OnPanelOpen sets it to "phone" before
        /// RefreshPanel reads it.
        /// </summary>
        private string m_DrawType;
        /// <summary>
        /// Cached reference to the shared jackpot save data, taken in OnUIInit and fetched again by
        /// RefreshBtn if it is still null.
        /// </summary>
        private CreditJackpotData m_SaveData;

        protected override void OnUIInit()
        {
            m_BtnBack0.onClick.AddListener(OnClickBack);
            m_BtnDraw.onClick.AddListener(OnStartDraw);
            m_BtnRule.onClick.AddListener(OnClickRule);

            m_MoreContainer.Init(this);
            m_PrizeGroup.Init();
            m_SaveData = DataClassHandler<CreditJackpotData>.data;

            // m_IsTest is false from its field initializer, so only the else branch runs unless
            // that value changes. Both branches hide the parent of the test count text.
            if (m_IsTest)
            {
                m_TestAddBtn.gameObject.SetActive(true);
                m_TestCurDrawTotalCountText.transform.parent.gameObject.SetActive(false);
                m_TestAddBtn.onClick.AddListener(OnClickTestBtn);
                RegisterEvent(CreditEventID.CreditRefreshDrawTestDatas, OnRefreshDrawTestText);
            }
            else
            {
                m_TestAddBtn.gameObject.SetActive(false);
                m_TestCurDrawTotalCountText.transform.parent.gameObject.SetActive(false);
            }
        }

        protected override void OnPanelOpen(params object[] args)
        {
            // The first argument, when given, is taken as the draw type, but the assignment
            // further down replaces it.
            if (args.Length > 0)
            {
                m_DrawType = (string) args[0];
            }

            // Keeps the count text in step whenever the draw count changes elsewhere.
            RegisterEvent(CreditEventID.OnCreditDrawCountUpdate, RefreshBtn);
            // Reports one unit on the "act_chancedaily" mission each time the panel opens.
            TSingleton<CreditServerMgr>.S.MissionSubmit("act_chancedaily", 0, 0, 1);

            // 6.24 只支持手机
            m_DrawType = "phone";
            // Runs before the draw group and labels read the data, so they show the current round.
            m_SaveData.CheckNewRound();
            m_DrawGroup.Init(this, m_IsTest);
            RefreshPanel();
            RefreshBtn();

            StartShowScrollMsg();
        }

        protected override void OnClose()
        {
            base.OnClose();

            m_BtnBack0.onClick.RemoveListener(OnClickBack);
            m_BtnDraw.onClick.RemoveListener(OnStartDraw);

            // Passing false kills the ticker tween without completing it, so its OnComplete
            // callback does not run on close.
            m_ScrollBarText.transform.DOKill(false);
            // Cancels the ticker timers and empties the queue, which StartShowScrollMsg created
            // when the panel opened.
            ResetScrollMsg();

            if (m_IsTest)
            {
                m_TestAddBtn.onClick.RemoveListener(OnClickTestBtn);
            }
        }

        private void UpdateItems(int key, params object[] args)
        {
        }


        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        private void OnClickRule()
        {
            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditJackpotRulePanel);
        }

        //刷新抽奖界面类型
        private void RefreshPanel()
        {
            // Only "phone" and "tv" pick sprites. Any other value keeps the previous sprites,
            // which are still resized below.
            switch (m_DrawType)
            {
                case "phone":
                    m_ImgTitleText.sprite = FindSprite("text_title_phone");
                    m_ImgTitleIcon.sprite = FindSprite("icon_phone_big");
                    break;
                case "tv":

                    m_ImgTitleText.sprite = FindSprite("text_title_tv");
                    m_ImgTitleIcon.sprite = FindSprite("icon_tv_big");
                    break;
            }

            // Resizes each image to the natural size of its new sprite.
            m_ImgTitleText.SetNativeSize();
            m_ImgTitleIcon.SetNativeSize();

            // Clears any mask left over from an earlier draw.
            SetMask(false);
            m_TextTimeRound.text = GetTimeRoundDesc();
            // Uses the label's current text as the format template: {0} becomes the round's date
            // range and {1} the daily supply value.
            m_RuleLabel.text = string.Format(m_RuleLabel.text, GetTimeRoundDesc(),
                DataClassHandler<CreditJackpotData>.data.drawDailySupply);
        }

        private void RefreshBtn(int key, params object[] para)
        {
            RefreshBtn();
        }

        private void RefreshBtn()
        {
            // RefreshBtn can run from the count-update event, so the null check fetches the data
            // if it is not cached yet.
            if (m_SaveData == null)
            {
                m_SaveData = DataClassHandler<CreditJackpotData>.data;
            }

            // Shows m_DrawCount, the remaining chances, inside a fixed Chinese sentence.
            m_TextDrawNum.text = string.Format("当前剩余{0}次机会", m_SaveData.m_DrawCount);
        }

        private void OnStartDraw()
        {
            // A draw starts only when the previous spin has stopped and at least one chance is
            // left. Otherwise a float message reports too few chances, even when the real cause is
            // a spin still running.
            if (m_DrawGroup.IsDrawStop() && m_SaveData.m_DrawCount > 0)
            {
                // Spends the chance with UserDrawn and saves CreditLocalData before the spin
                // starts.
                m_SaveData.UserDrawn();
                DataClassHandler<CreditLocalData>.Save();

                // The mask stays on for the whole spin and is removed only by the completion
                // callback passed to StartDraw.
                SetMask(true);
                m_DrawGroup.StartDraw(() => { SetMask(false); });
                RefreshBtn();
            }
            else
            {
                TSingleton<FloatMessage>.S.ShowMsg("当前抽奖次数不足");
            }
        }

        /// <summary>
        /// Shows or hides the input-blocking mask. It is public and reachable through the panel
        /// reference that OnUIInit and OnPanelOpen pass to the more-chance container and the draw
        /// group.
        /// </summary>
        public void SetMask(bool _open)
        {
            m_MaskGo.SetActive(_open);
        }

        //获取本轮活动的时间描述
        private string GetTimeRoundDesc()
        {
            // Sets the culture of the whole current thread, not just this call, so the 'D'
            // long-date patterns below use Chinese formatting.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("zh-CHS");
            // Appends "000" to the stored round-end stamp before GetTimeFromTimestamp converts it,
            // so 1600000000 becomes "1600000000000". The result is then shifted to local time.
            DateTime time = (DataClassHandler<CreditJackpotData>.data.m_curRoundOverTimeStamp + "000").GetTimeFromTimestamp()
                .ToLocalTime();
            var year = time.Year;
            // The round starts on the 20th of the month before the end month. An end in January
            // gives month 0, which wraps to December of the previous year.
            var month = time.Month - 1;
            if (month == 0)
            {
                year = year - 1;
                month = 12;
            }

            DateTime beginTime = new DateTime(year, month, 20);
            // Builds "start~end" from the first long-date format of each date, after a fixed
            // activity-time label.
            return $"活动时间:{beginTime.GetDateTimeFormats('D')[0]}~{time.GetDateTimeFormats('D')[0]}";
        }

        #region 滚动消息

        private List<GameObject> m_ObjItems = new List<GameObject>();

        /// <summary>
        /// Rich-text templates for the ticker. {0} receives a random eight-character user name from
        /// GetRandomString.
        /// </summary>
        private string[] m_ScrollString =
        {
            "<color=#ffca8bff>用户{0}</color><color=white>成功兑换</color><color=#ffca8bff>588金币礼包</color>",
            "<color=#ffca8bff>用户{0}</color><color=white>iphone11碎片数量达到</color><color=#ffca8bff>9</color><color=white> 距离领取手机只有一步之遥！</color>",
            "<color=#ffca8bff>用户{0}</color><color=white>成功兑换</color><color=#ffca8bff>iphone11</color><color=white>请耐心等待客服人员联系</color>",
        };

        /// <summary>
        /// Timer ids of the three message producers, zero until first posted. A positive id is
        /// cancelled before its producer posts again.
        /// </summary>
        private int m_ScrollTimeId0;
        private int m_ScrollTimeId1;
        private int m_ScrollTimeId2;
        /// <summary>
        /// Messages waiting to scroll. Producers enqueue on their own schedules and
        /// ShowOneScrollMsg dequeues one at a time, so the queue can grow while a message is on
        /// screen.
        /// </summary>
        private Queue<string> m_ScrollInfoQueue;
        /// <summary>
        /// True while no message is moving. It turns false when a tween starts and true again when
        /// it completes.
        /// </summary>
        private bool m_IsLastMsgComplete = true;

        private void ShowOneScrollMsg()
        {
            // Prevents a second tween from starting, and overwriting the text, while a message is
            // still moving.
            if (!m_IsLastMsgComplete)
            {
                return;
            }

            // The caller checks that the queue is non-empty, because Dequeue throws on an empty
            // queue.
            m_ScrollBarText.text = m_ScrollInfoQueue.Dequeue();
            // Starts the text at x 580 and moves it to -580 over 10 seconds, a 1160-unit pass from
            // right to left.
            m_ScrollBarText.transform.localPosition = new Vector3(580, m_ScrollBarText.transform.localPosition.y,
                m_ScrollBarText.transform.localPosition.z);
            m_ScrollBarText.transform.DOLocalMoveX(-580, 10)
                .OnStart(() =>
                {
                    m_IsLastMsgComplete = false;
                    m_ScrollBarRoot.SetActive(true);
                })
                .OnComplete(() =>
                {
                    // Puts the text back at the right edge and hides the bar until the next
                    // message starts.
                    m_ScrollBarText.transform.localPosition = new Vector3(580, m_ScrollBarText.transform.localPosition.y,
                        m_ScrollBarText.transform.localPosition.z);
                    m_IsLastMsgComplete = true;
                    m_ScrollBarRoot.SetActive(false);
                });
        }

        private void CountToAddMsgOfCoin()
        {
            // Draws a fresh random delay each round, so coin messages arrive at irregular
            // intervals of roughly 1 to 6 seconds.
            var delay = RandomHelper.Range(1f, 6f);
            if (m_ScrollTimeId0 > 0)
            {
                Timer.S.Cancel(m_ScrollTimeId0);
            }

            // The message and its random name are fixed now, but the message is only enqueued when
            // the timer fires.
            var msgStr = string.Format(m_ScrollString[0], GetRandomString(8));
            // The callback enqueues the message and then calls this method again. This forms a
            // chain of one-shot timers that runs until ResetScrollMsg cancels the id.
            m_ScrollTimeId0 = Timer.S.Post2Really((count) =>
            {
                m_ScrollInfoQueue.Enqueue(msgStr);
                CountToAddMsgOfCoin();
            }, delay);
        }

        private void CountToAddMsgOfIphone()
        {
            // Same chain as the coin producer, with the second template and a delay of roughly 10
            // to 31 seconds.
            var delay = RandomHelper.Range(10f, 31f);
            if (m_ScrollTimeId1 > 0)
            {
                Timer.S.Cancel(m_ScrollTimeId1);
            }

            var msgStr = string.Format(m_ScrollString[1], GetRandomString(8));
            m_ScrollTimeId1 = Timer.S.Post2Really((count) =>
            {
                m_ScrollInfoQueue.Enqueue(msgStr);
                CountToAddMsgOfIphone();
            }, delay);
        }

        private void CountToAddMsgOfIphonePiece()
        {
            // Same chain with the third template and a delay of roughly 100 to 401 seconds, so
            // these messages are the rarest.
            var delay = RandomHelper.Range(100f, 401f);
            if (m_ScrollTimeId2 > 0)
            {
                Timer.S.Cancel(m_ScrollTimeId2);
            }

            var msgStr = string.Format(m_ScrollString[2], GetRandomString(8));
            m_ScrollTimeId2 = Timer.S.Post2Really((count) =>
            {
                m_ScrollInfoQueue.Enqueue(msgStr);
                CountToAddMsgOfIphonePiece();
            }, delay);
        }

        /// <summary>
        /// Id of the repeating consumer timer. It is cancelled on restart and on close.
        /// </summary>
        private int m_MsgCountId;

        private void CheckShowScrollMsg()
        {
            if (m_MsgCountId > 0)
            {
                Timer.S.Cancel(m_MsgCountId);
            }

            m_MsgCountId = Timer.S.Post2Really((count) =>
            {
                // Each tick shows a message only if one is queued. ShowOneScrollMsg returns early
                // while the previous message is moving, so queued messages wait for a later tick.
                if (m_ScrollInfoQueue != null && m_ScrollInfoQueue.Count > 0)
                {
                    ShowOneScrollMsg();
                    m_ScrollBarRoot.SetActive(true);
                }
            }, 1, -1);
        }

        private void StartShowScrollMsg()
        {
            if (m_ScrollInfoQueue == null)
            {
                // The queue is created once and reused on later openings; ResetScrollMsg only
                // clears it.
                m_ScrollInfoQueue = new Queue<string>();
            }

            // Keeps the bar hidden until the first message tween starts.
            m_ScrollBarRoot.SetActive(false);
            CountToAddMsgOfCoin();
            CountToAddMsgOfIphone();
            CountToAddMsgOfIphonePiece();
            CheckShowScrollMsg();
        }

        private void ResetScrollMsg()
        {
            Timer.S.Cancel(m_MsgCountId);
            Timer.S.Cancel(m_ScrollTimeId0);
            Timer.S.Cancel(m_ScrollTimeId1);
            Timer.S.Cancel(m_ScrollTimeId2);
            m_ScrollInfoQueue.Clear();
        }

        /// <summary>
        /// Builds a string of length characters, each drawn uniformly from the custom characters
        /// plus every enabled set. The defaults give 10 digits, 26 lowercase and 26 uppercase
        /// letters, 62 choices in all.
        /// </summary>
        public static string GetRandomString(int length, bool useNum = true, bool useLow = true, bool useUpp = true,
            bool useSpe = false, string custom = "")
        {
            byte[] b = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(b);
            // Each call seeds a new System.Random from four cryptographically random bytes read as
            // an Int32.
            System.Random r = new System.Random(BitConverter.ToInt32(b, 0));
            // result starts as null, so a length of 0 returns null rather than an empty string. At
            // least one character source must be non-empty, or Substring throws on the empty pool.
            string result = null, chars = custom;
            if (useNum == true)
            {
                chars += "0123456789";
            }

            if (useLow == true)
            {
                chars += "abcdefghijklmnopqrstuvwxyz";
            }

            if (useUpp == true)
            {
                chars += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            }

            if (useSpe == true)
            {
                chars += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";
            }

            for (int i = 0; i < length; i++)
            {
                // r.Next excludes its upper bound, so every index picks a valid single character.
                result += chars.Substring(r.Next(0, chars.Length), 1);
            }

            return result;
        }

        #endregion

        #region 测试

        [SerializeField] private Button m_TestAddBtn;
        [SerializeField] private Text m_TestCurDrawTotalCountText;

        private bool m_IsTest = false;

        private void OnClickTestBtn()
        {
            // Test helper that adds 500 to the drawn count.
            DataClassHandler<CreditJackpotData>.data.AddDrawnCount(500);
        }

        private void OnRefreshDrawTestText(int key, params object[] para)
        {
            // Shows the current drawn count when the test refresh event fires.
            m_TestCurDrawTotalCountText.text = DataClassHandler<CreditJackpotData>.data.m_CurrentDrawnCount.ToString();
        }

        #endregion

        /// <summary>
        /// Rule label whose own text serves as the format template in RefreshPanel.
        /// </summary>
        [SerializeField] private Text m_RuleLabel;
    }
}

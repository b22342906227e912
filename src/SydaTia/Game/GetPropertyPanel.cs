/*
 * Shows the reward popup for one property type. OnPanelOpen reads the type, picks one of two ad
 * views and resets per-open state, then hands the argument array to DealWithArgs, which fills the
 * icon, amount, button caption and points formula and decides whether the close button waits on a
 * countdown. The double button appears only when a rate above 1 is passed; it builds a holder with
 * the reward, stores it on GetPropertyMgr and plays a rewarded ad whose success callback is that
 * manager's. Closing runs the hide animation, and OnClose then cancels the countdown and sends
 * OnCreditGetPropClosed. A static counter shared by all instances decides which ad view is used.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>
    /// 获得道具的界面
    /// </summary>
    public class GetPropertyPanel : AbstractAnimPanel
    {
        /// <summary>
        /// Indexed by the int value of PropertyType, so the array order must follow the enum;
        /// DealWithArgs shows only the entry at the current type's index and may swap its sprite.
        /// </summary>
        [SerializeField]
        private Image[] m_ImgIcons;
        [SerializeField]
        private Button m_BtnDouble;
        [SerializeField]
        private Text m_TxtMainValue;
        [SerializeField]
        private Text m_TxtFormula;//算式
        [SerializeField]
        private Text m_TxtBtnWord;
        [SerializeField]
        private Text m_TxtClose;
        [SerializeField]
        private Button m_BtnClose;

        [SerializeField]
        private AdMixViewView m_AdView;
        [SerializeField]
        private AdMixViewView m_AdViewFake;

        private PropertyType m_Type;
        /// <summary>
        /// Amount for every type outside the five piece types; piece types use m_RewardDouble
        /// instead, so only one of the two is filled per open.
        /// </summary>
        private BigInteger m_Reward;
        private double m_RewardDouble;
        private string m_IconName;
        private string m_MissionId;//广告任务id
        private string m_DoubleId;//记录id

        /// <summary>
        /// -1 means no countdown is running; DealWithArgs, OnCloseTick and OnClose set it back to
        /// -1 after cancelling.
        /// </summary>
        private int m_CloseTimer = -1;
        private int m_CloseDuration = 3;//3s可关闭

        private int m_DoubleRate = 1;//默认是1倍，如果有双倍ab测试，则是2倍

        /// <summary>
        /// Format templates keyed by (int)PropertyType with a {0} slot for the amount; types
        /// without an entry show the bare number.
        /// </summary>
        private Dictionary<int, string> m_MainWords;
        private Dictionary<int, string> m_BtnWords;
        /// <summary>
        /// Shared by every instance and never reset here; it is read before being incremented on
        /// each open, so the first open sees 0.
        /// </summary>
        public static int count = 0;

        /// <summary>
        /// The ad view shown for this open, either m_AdView or m_AdViewFake; OnClickClose uses it
        /// to decide whether a fullscreen ad follows.
        /// </summary>
        AdMixViewView m_CurrentView;
        protected override void OnUIInit()
        {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnDouble.onClick.AddListener(OnClickDouble);
            
            m_MainWords = new Dictionary<int, string>();//需要针对参数传的奖励，构造成显示字符
            m_MainWords.Add((int)PropertyType.Upgrade, TDCreditLanguageTable.Get("GetProperty_Upgrade"));
            m_MainWords.Add((int)PropertyType.Coin, TDCreditLanguageTable.Get("GetProperty_Coin"));
            m_MainWords.Add((int)PropertyType.GameToken, TDCreditLanguageTable.Get("GetProperty_GameToken"));
            m_MainWords.Add((int)PropertyType.IphonePiece, TDCreditLanguageTable.Get("GetProperty_PhonePiece"));
            // Both phone piece types share one template, and both TV piece types share another.
            m_MainWords.Add((int)PropertyType.IphoneSuperPiece, TDCreditLanguageTable.Get("GetProperty_PhonePiece"));
            m_MainWords.Add((int)PropertyType.CoinBagPiece, TDCreditLanguageTable.Get("GetProperty_CoinBag"));
            m_MainWords.Add((int)PropertyType.TvPiece, TDCreditLanguageTable.Get("GetProperty_TVPiece"));
            m_MainWords.Add((int)PropertyType.TvSuperPiece, TDCreditLanguageTable.Get("GetProperty_TVPiece"));

            m_BtnWords = new Dictionary<int, string>();
            m_BtnWords.Add((int)PropertyType.Upgrade, TDCreditLanguageTable.Get("GetPropertyBtn_DoubleItem"));
            m_BtnWords.Add((int)PropertyType.Coin, TDCreditLanguageTable.Get("GetPropertyBtn_DoubleCoin"));
            m_BtnWords.Add((int)PropertyType.GameToken, TDCreditLanguageTable.Get("GetPropertyBtn_GameToken"));
            m_BtnWords.Add((int)PropertyType.IphonePiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));
            m_BtnWords.Add((int)PropertyType.IphoneSuperPiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));
            m_BtnWords.Add((int)PropertyType.CoinBagPiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));
            m_BtnWords.Add((int)PropertyType.TvPiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));
            m_BtnWords.Add((int)PropertyType.TvSuperPiece, TDCreditLanguageTable.Get("GetPropertyBtn_DoublePiece"));

            // Binding happens once here, before any OnPanelOpen calls ShowAd on either view.
            m_AdView.BindAdInterface("MainMixView");
            m_AdViewFake.BindAdInterface("FakeMixView");
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            RegisterEvent<CreditEventID>(CreditEventID.OnOfflineBack, OnOfflineBack);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditPtUpdate, UpdateFormula);
            RegisterEvent<SDKEventID>(SDKEventID.OnMixViewViewClicked, OnClick);

            // args[0] is read without a null check, so callers must always pass at least the type;
            // m_Type is set here because IsGasTaken reads it in the next condition.
            string type = args[0].ToString();
            m_Type = type.GetStringEnum<PropertyType>();
            // The fake view is chosen when IsGasTaken holds, a positive period is configured and
            // the counter hits the configured offset; for example with period 3 and start 1, opens
            // with count 1, 4, 7 use m_AdViewFake and the rest use m_AdView. A start value at or
            // above the period never matches.
            if (IsGasTaken() && TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpDuration > 0 && count % TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpDuration == TSingleton<CreditRemoteConfMgr>.S.coinCtrHandler.ctrUpStart) {
                m_CurrentView = m_AdViewFake;
                // The vertical anchored position, made positive and truncated, becomes the top
                // offset passed to the ad SDK.
                int y = Mathf.Abs((int)m_AdViewFake.GetComponent<RectTransform>().anchoredPosition.y);
                m_AdViewFake.ShowAd(0, y, TaurusXAdSdk.Api.AdPosition.Top);
            } else {
                m_CurrentView = m_AdView;
                int y = Mathf.Abs((int)m_AdView.GetComponent<RectTransform>().anchoredPosition.y);
                m_AdView.ShowAd(0, y, TaurusXAdSdk.Api.AdPosition.Top);
            }
            count++;
            // Per-open state is reset before DealWithArgs so a shorter argument array cannot
            // inherit the rate, double button or ids of a previous open.
            m_DoubleRate = 1;
            m_BtnDouble.gameObject.SetActive(false);
            m_IconName = m_MissionId = m_DoubleId = null;

            DealWithArgs(args);
            // Called after DealWithArgs so it sees the rate parsed from args[2]; true only when a
            // rate above 1 was passed.
            TSingleton<GetPropertyMgr>.S.SetUnDoubleState(m_DoubleRate > 1);
            if (m_Type == PropertyType.Coin) {
                TMonoSingleton<AudioMgr>.S.PlaySound("coins", false);
            }
        }

        void OnClick(int key, params object[] param) {
            // Ad clicks are ignored while the upgrade-complete panel is on top, leaving the ads as
            // they are.
            if (TMonoSingleton<UIMgr>.S.FindTopPanel<int>() == (int)UIID.UpgradePanelComplete) return;

            HideMixAds();
        }

        /// <summary>
        /// Expected layout: [0] type name, [1] amount, [2] double rate, [3] mission id, [4] record
        /// id, [5] icon sprite name; with fewer than two entries nothing is filled, but the close
        /// button logic at the end still runs.
        /// </summary>
        void DealWithArgs(params object[] args)
        {
            if (args!=null && args.Length > 1) {
                string type = args[0].ToString();
                m_Type = type.GetStringEnum<PropertyType>();
                TMonoSingleton<DataAnalysisMgr>.S.CustomEvent("GetProperty", m_Type.ToString());
                for (int i = 0; i < m_ImgIcons.Length; i++)
                    m_ImgIcons[i].gameObject.SetActive(i == (int)m_Type);

                // Piece amounts can be fractional, so they are parsed as double and printed with
                // ToString, for example 0.5 stays 0.5, while other amounts go through BigInteger
                // and the short-form helper.
                if (m_Type == PropertyType.IphonePiece || m_Type == PropertyType.IphoneSuperPiece 
                    || m_Type == PropertyType.TvPiece || m_Type == PropertyType.TvSuperPiece || m_Type == PropertyType.CoinBagPiece) {
                    m_RewardDouble = Double.Parse(args[1].ToString());
                    m_TxtMainValue.text = m_MainWords.ContainsKey((int)m_Type) ? string.Format(m_MainWords[(int)m_Type], m_RewardDouble.ToString()) : m_RewardDouble.ToString();
                } else {
                    m_Reward = new BigInteger(args[1].ToString());
                    string rewardText = BigIntToShortHelper.BigToShortString(m_Reward);
                    m_TxtMainValue.text = m_MainWords.ContainsKey((int)m_Type) ? string.Format(m_MainWords[(int)m_Type], rewardText) : rewardText;
                }
                if (m_BtnWords.ContainsKey((int)m_Type))//更新完文本后默认大小会变化
                    m_TxtBtnWord.text = m_BtnWords[(int)m_Type];

                // Game tokens hide the points formula; UpdateFormula returns early while it is
                // hidden, so later point updates leave it alone.
                if (m_Type != PropertyType.GameToken) {
                    m_TxtFormula.gameObject.SetActive(true);
                    UpdateFormula(0);
                } else m_TxtFormula.gameObject.SetActive(false);

                // Only a rate above 1 shows the double button, which in turn starts the close
                // countdown below.
                if (args.Length > 2) {
                    m_DoubleRate = Int32.Parse(args[2].ToString());
                    m_BtnDouble.gameObject.SetActive(m_DoubleRate > 1);
                }

                // Mission and record ids are read as a pair, only when at least five entries are
                // passed.
                if (args.Length > 4) {
                    m_MissionId = args[3].ToString();
                    m_DoubleId = args[4].ToString();
                }

                // Coin, game token and item rewards keep the prefab sprite; the listed types take
                // the sprite named by args[5] and resize the image to it.
                if (args.Length > 5 && (m_Type == PropertyType.Upgrade || m_Type == PropertyType.IphonePiece || m_Type == PropertyType.IphoneSuperPiece
                    || m_Type == PropertyType.CoinBagPiece || m_Type == PropertyType.TvPiece || m_Type == PropertyType.TvSuperPiece)) {
                    m_IconName = args[5].ToString();
                    m_ImgIcons[(int)m_Type].sprite = FindSprite(m_IconName);
                    m_ImgIcons[(int)m_Type].SetNativeSize();
                }
            }

            m_BtnClose.interactable = !m_BtnDouble.gameObject.activeSelf;//不可双倍则立刻可以关闭
            // While the double button is visible the close button stays disabled for
            // m_CloseDuration seconds; any running countdown is cancelled first so reopening never
            // leaves two timers posting OnCloseTick.
            if (!m_BtnClose.interactable) {
                if (m_CloseTimer > 0) {
                    TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                    m_CloseTimer = -1;
                }
                // OnCloseTick receives the tick count; the label starts at the full duration and
                // counts down from there.
                m_CloseTimer = TMonoSingleton<Timer>.S.Post2Really(OnCloseTick, 1, m_CloseDuration);
                m_TxtClose.text = m_CloseDuration.ToString();
            }
            else
                m_TxtClose.text = "X";
        }

        protected override void OnClose()
        {
            base.OnClose();

            // Cancelling here stops OnCloseTick from touching the labels after the panel is
            // closed.
            if (m_CloseTimer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
            }

            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditGetPropClosed);
            // Cleared on every close, whether or not doubling was offered.
            TSingleton<GetPropertyMgr>.S.SetUnDoubleState(false);
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();

            // Closing waits for the hide animation started by HideSelfWithAnim to finish.
            CloseSelfPanel();
        }

        void OnClickClose()
        {
            HideSelfWithAnim();
            if (m_CurrentView != null) {
                m_CurrentView.HideAd();
                // Closing from the fake view skips the fullscreen ad; with m_AdView, or no current
                // view, the manager's fullscreen ad follows the hide.
                if (m_CurrentView == m_AdViewFake) return;
            }
            TSingleton<GetPropertyMgr>.S.ShowFullscreenViewAd();
        }

        void OnClickDouble()
        {
            if (m_CurrentView != null) {
                m_CurrentView.HideAd();
            }

            // Piece types carry a double amount, so they use the double holder and the manager's
            // matching callback; both branches play an ad whose placement name is DoubleProperty_
            // followed by the type name, for example DoubleProperty_Coin.
            if (m_Type == PropertyType.IphonePiece || m_Type == PropertyType.IphoneSuperPiece || m_Type == PropertyType.CoinBagPiece
                || m_Type == PropertyType.TvPiece || m_Type == PropertyType.TvSuperPiece)
            {
                TSingleton<GetPropertyMgr>.S.SetHolderDouble(SetPropertyHolderOfDouble());//这里需要区分下，如果是iphone相关回调，则有不一样的处理
		        ("DoubleProperty_" + m_Type.ToString()).PlayAd(TSingleton<GetPropertyMgr>.S.OnDoublePropertyAdFinishSuccess, "Reward0", "MainReward");
            }
            else
            {
                // The holder is stored before the ad starts; for types without a holder case it is
                // null.
                TSingleton<GetPropertyMgr>.S.SetHolder(SetPropertyHolder());
		        ("DoubleProperty_" + m_Type.ToString()).PlayAd(TSingleton<GetPropertyMgr>.S.OnPropertyAdFinishSuccess, "Reward0", "MainReward");
            }
            TSingleton<GetPropertyMgr>.S.SetUnDoubleState(false);

            // JudgeTakeGas runs before the close so a game-token double records its flag; the
            // panel then closes at once without the hide animation, so no fullscreen ad is
            // requested on this path.
            JudgeTakeGas();
            CloseSelfPanel();
        }

        /// <summary>
        /// Builds the holder for non-piece rewards with the BigInteger amount and current rate;
        /// Coin and Item also carry the mission and record ids, Item the icon name too, and any
        /// other type, Upgrade included, yields null.
        /// </summary>
        IGetPropertyHolder SetPropertyHolder()
        {
            switch (m_Type)
            {
                case PropertyType.Coin:
                    return new GetCoinPropertyHolder()
                    {
                        reward = m_Reward,
                        missionId = m_MissionId,
                        recordId = m_DoubleId,
						multipleRate = m_DoubleRate,
                    };
                case PropertyType.Item:
                    return new GetItemPropertyHolder()
                    {
                        reward = m_Reward,
                        missionId = m_MissionId,
                        recordId = m_DoubleId,
                        icon = m_IconName,
						multipleRate = m_DoubleRate,
                    };
                case PropertyType.GameToken:
                    return new GetGameTokenPropertyHolder()
                    {
                        reward = m_Reward,
						multipleRate = m_DoubleRate
                    };
                    //关卡奖励、连接奖励没有双倍
                default:
                    return null;
            }
        }

        /// <summary>
        /// Piece rewards pass only the double amount, with no rate or ids; each phone piece type
        /// shares its holder class with the TV piece type of the same rank.
        /// </summary>
        IGetPropertyHolderOfDouble SetPropertyHolderOfDouble()
        {
            switch (m_Type)
            {
                case PropertyType.IphonePiece:
                case PropertyType.TvPiece:
                    return new GetIphonePiecePropertyHolder()
                    {
                        reward = m_RewardDouble,
                    };
                case PropertyType.IphoneSuperPiece:
                case PropertyType.TvSuperPiece:
                    return new GetIphoneSuperPiecePropertyHolder()
                    {
                        reward = m_RewardDouble,
                    };
                case PropertyType.CoinBagPiece:
                    return new GetCoinBagPiecePropertyHolder()
                    {
                        reward = m_RewardDouble,
                    };
                default:
                    return null;
            }
        }

        /// <summary>
        /// With the 3-second duration, count 1 shows 2, count 2 shows 1, and count 3 or more shows
        /// X, enables closing and cancels the timer; Mathf.Max keeps the remainder from going
        /// negative.
        /// </summary>
        void OnCloseTick(int count)
        {
            int rest = Mathf.Max(0, m_CloseDuration - count);
            if (rest <= 0)
            {
                m_TxtClose.text = "X";
                m_BtnClose.interactable = true;
                TMonoSingleton<Timer>.S.Cancel(m_CloseTimer);
                m_CloseTimer = -1;
                return;
            }
            m_TxtClose.text = rest.ToString();
        }

        void OnAdFinishSuccess(bool isClick)
        {
        }

        /// <summary>
        /// Shows the player's current point balance, not this reward; when withdrawal is enabled it
        /// adds the yuan value, strPt divided by today's ratio with two decimals, so 12000 points
        /// at a ratio of 10000 shows ≈ 1.20元.
        /// </summary>
        void UpdateFormula(int key, params object[] args) {
            if (!m_TxtFormula.gameObject.activeSelf) return;

            if (TSingleton<CreditRemoteConfMgr>.S.withdrawHandler.hasWithdraw) {
                m_TxtFormula.text = string.Format("{0} ≈ <color=#f96c01>{1:N2}</color>元", BigIntToShortHelper.BigToShortString(DataClassHandler<CreditLocalData>.data.GetPts()), 
                    (float.Parse(DataClassHandler<CreditLocalData>.data.strPt) / DataClassHandler<CreditLocalData>.data.withdrawData.todayRatio));
            } else
                m_TxtFormula.text = string.Format("{0}", BigIntToShortHelper.BigToShortString(DataClassHandler<CreditLocalData>.data.GetPts()));
        }

        void OnOfflineBack(int key, params object[] args) {
            HideMixAds();
        }

        /// <summary>
        /// Hides the current view and then both views, each behind a null check, so neither stays
        /// up whichever was chosen on open.
        /// </summary>
        void HideMixAds() {
            if (m_CurrentView != null) {
                m_CurrentView.HideAd();
            }
            if (m_AdView != null) {
                m_AdView.HideAd();
            }
            if (m_AdViewFake != null) {
                m_AdViewFake.HideAd();
            }
        }

        /// <summary>
        /// True for every type except GameToken; for GameToken only once the PlayerPrefs flag set
        /// by JudgeTakeGas is positive, so until a game-token reward has been doubled, game-token
        /// popups always use m_AdView.
        /// </summary>
        bool IsGasTaken() {
            if (m_Type != PropertyType.GameToken || PlayerPrefs.GetInt("player_ad_take_gas") > 0) return true;
            return false;
        }

        /// <summary>
        /// Sets the flag read by IsGasTaken; it persists through PlayerPrefs and nothing here
        /// clears it.
        /// </summary>
        void JudgeTakeGas() {
            if (m_Type == PropertyType.GameToken)
                PlayerPrefs.SetInt("player_ad_take_gas", 1);
        }
    }
}

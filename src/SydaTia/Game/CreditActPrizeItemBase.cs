/*
 * Shows one jackpot prize entry and lets the player redeem it with collected chips. InitItem must
 * run first: it loads the prize config row and the per-prize data for the id, subscribes to two
 * events on the shared EventSystem, and draws the label and button. A click asks the prize data to
 * request an award. It passes the phone-chip total for id 1 and the coin-chip total for any other
 * id, and takes 10 chips off on success. A jackpot-done event carrying this prize's portId grants
 * the reward. OnDestroy removes both event subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    /// <summary>开红包红包</summary>
    public class CreditActPrizeItemBase : MonoBehaviour
    {
        [SerializeField]
        private Image m_Icon;//奖品图片
        [SerializeField]
        private Text m_Label;//奖品标题
        [SerializeField]
        private Button m_RequestButton;
        /// <summary>
        /// Both stay null until InitItem runs; until then clicks are ignored and UpdateUI draws
        /// nothing.
        /// </summary>
        private TDCreditPrize m_Prize;
        private CreditJPPrizeData m_Data;

        /// <summary>
        /// 按钮注册
        /// </summary>
        private void Awake()
        {
            m_RequestButton.onClick.AddListener(OnRequestButtonClick);
        }
        /// <summary>
        /// 按钮点击事件
        /// </summary>
        private void OnRequestButtonClick()
        {
	        if (m_Prize == null || m_Data == null)
	        {
		        return;
	        }
	        // Id 1 spends phone chips; every other id falls to the coin branch, although UpdateUI
	        // only draws ids 1 and 2.
	        if (m_Prize.id == 1)
	        {
		        if (m_Data.RequestAward(DataClassHandler<CreditJackpotData>.data.m_TotalPhoneChip))
		        {
			        // 10 chips are deducted only when RequestAward returns true, matching the
			        // threshold of 10 that enables the button in UpdateUI.
			        DataClassHandler<CreditJackpotData>.data.m_TotalPhoneChip -= 10;
		        }
	        }
	        else
	        {
		        if (m_Data.RequestAward(DataClassHandler<CreditJackpotData>.data.m_TotalCoinsChip))
		        {
			        DataClassHandler<CreditJackpotData>.data.AddCoinBagPiece(-10);
		        }
	        }
        }
        /// <summary>
        /// 初始化界面
        /// </summary>
        /// <param name="id"></param>
        public void InitItem(int id)
        {
            m_Prize = TDCreditPrizeTable.GetData(id);
            // The prize data collection is indexed directly by id, so an id it does not contain
            // throws here before any event is registered.
            m_Data = DataClassHandler<CreditJackpotData>.data.GetCreditJPPrizeDatas()[id];

	        TSingleton<EventSystem>.S.Register(CreditEventID.OnJackPotActDone, OnJackpotActDone);
	        TSingleton<EventSystem>.S.Register(CreditEventID.OnActValueChanged, OnActValueChanged);
	        UpdateUI();
        }

        private void OnDestroy()
        {
	        TSingleton<EventSystem>.S.UnRegister(CreditEventID.OnJackPotActDone, OnJackpotActDone);
	        TSingleton<EventSystem>.S.UnRegister(CreditEventID.OnActValueChanged, OnActValueChanged);
        }
        /// <summary>
        /// 道具价值改变
        /// </summary>
        private void OnActValueChanged(int key, params object[] param)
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
                // param[0] is compared by its string form, so jackpot-done events meant for other
                // prizes leave this entry unchanged.
                if(param[0].ToString() != m_Data.portId)
                    return;
                m_Data.GetReward();
                UpdateUI();
            }
        }

        /// <summary>
        /// 更新界面
        /// </summary>
        void UpdateUI()
        {
            if (m_Prize != null)
            {
                if (m_Prize.id == 1)
                {
                    // Returning here also skips setting the button's interactable state.
                    if (m_Label == null)
                        return;
			        // The config title is the format string and the chip total fills its {0} slot.
			        // With 25 phone chips, the button below is enabled because 25 >= 10.
			        m_Label.text = string.Format(m_Prize.title, (float)DataClassHandler<CreditJackpotData>.data.m_TotalPhoneChip);
			        m_RequestButton.interactable = DataClassHandler<CreditJackpotData>.data.m_TotalPhoneChip >= 10;
                }

                if (m_Prize.id == 2)
                {
                    if (m_Label == null)
                        return;
			        m_Label.text = string.Format(m_Prize.title, (float) DataClassHandler<CreditJackpotData>.data.m_TotalCoinsChip);
			        m_RequestButton.interactable = DataClassHandler<CreditJackpotData>.data.m_TotalCoinsChip >= 10;
                }
            }
        }
    }
}

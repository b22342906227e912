/*
 * Draws one day of a seven-day sign-in strip. The day's reward comes from the server value when
 * positive and from the table otherwise. The state is compared with the saved sign index: past
 * days show as signed, today as signable if the daily reward is not yet taken, later days as
 * plain. Clicking submits today's sign mission and logs a check-in event.
 */
namespace Ixberex
{
	using SydaTia.Game;
	using UnityEngine;
	using UnityEngine.UI;

	public class CreditSignItemBase : MonoBehaviour
	{
		[SerializeField]
		private Image m_ImgCheck;
		[SerializeField]
		private Button m_BtnSign;
		[SerializeField]
		private Text m_TxtPrize;
		[SerializeField]
		private Text m_TxtDays;
		[SerializeField]
		private Image m_ImgDoSign;
		[SerializeField]
		private Text m_TxtDoPrize;

		private int m_Day;
		private TDCreditSign m_Conf;

		private void OnEnable()
		{
			m_BtnSign.onClick.AddListener(OnBtnSignClick);
		}

		private void OnDisable()
		{
			m_BtnSign.onClick.RemoveAllListeners();
		}

		/// <summary>
		/// index is zero-based, so index 0 is day 1. Today's item also broadcasts its signable
		/// state.
		/// </summary>
		public void SetView(int index)
		{
			m_Day = index + 1;

			// The config is fetched only on the first call, so an item keeps the day it first
			// received.
			if (m_Conf == null)
			{
				m_Conf = TDCreditSignTable.GetData(m_Day);
			}

			// A server value above zero wins. For example, server 0 and table 20 gives "+20".
			int coinCount = (TSingleton<CreditTaskMgr>.S.GetSignServerValue(m_Conf.serverID) > 0) ? TSingleton<CreditTaskMgr>.S.GetSignServerValue(m_Conf.serverID) : m_Conf.coinsCount;

			// Day 7 shows a fixed label instead of a coin amount.
			m_TxtPrize.text = m_Day == 7 ? "宝箱" : string.Format("+{0}", coinCount);
			m_TxtDoPrize.text = m_Day == 7 ? "宝箱" : string.Format("+{0}", coinCount);

			if (index < DataClassHandler<CreditLocalData>.data.signData.signId)
			{
				//已经签到
				SetSignState(true, false);
			}
			else if (index == DataClassHandler<CreditLocalData>.data.signData.signId)
			{
				//当天签到
				bool isSignAble = !DataClassHandler<CreditLocalData>.data.signData.isGetDaily();
				TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditSignChecked, isSignAble, index);
				SetSignState(false, isSignAble);
			}
			else
			{
				//没有签到
				SetSignState(false, false);
			}
		}

		/// <summary>
		/// The mission name uses the saved index plus one. Index 2 gives "sign_3", the day number
		/// of today's item. The button is disabled unless today is signable.
		/// </summary>
		private void OnBtnSignClick()
		{
			TSingleton<CreditServerMgr>.S.MissionSubmit("sign_" + (DataClassHandler<CreditLocalData>.data.signData.signId + 1), 0, 0, 1);
			TMonoSingleton<DataAnalysisMgr>.S.SatoriEvt_CheckIn(m_Day.ToString());
        }

		/// <summary>
		/// Signable shows the action image and hides the prize text. Signed items become
		/// non-interactable, show the check and dim the prize text to half alpha.
		/// </summary>
		void SetSignState(bool isSigned, bool isSignAble)
		{
			if (isSignAble)
			{
				m_BtnSign.enabled = true;
				m_ImgDoSign.gameObject.SetActive(true);
				m_TxtPrize.gameObject.SetActive(false);
			}
			else
			{
				m_BtnSign.enabled = false;
				m_ImgDoSign.gameObject.SetActive(false);
				m_TxtPrize.gameObject.SetActive(true);
			}

			m_BtnSign.interactable = !isSigned;
			m_ImgCheck.gameObject.SetActive(isSigned);
			m_TxtDays.text = isSigned ? "已签" : isSignAble ? "可签" : string.Format("{0}天", m_Day);

			m_TxtPrize.color = new Color(m_TxtPrize.color.r, m_TxtPrize.color.g, m_TxtPrize.color.b, isSigned ? 0.5f : 1);
		}
	}
}

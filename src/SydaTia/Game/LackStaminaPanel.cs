/*
 * Offers extra stamina in exchange for a rewarded ad, limited by a supply counter kept in the game
 * data. Opening shows the amount and the uses left. The get button plays the ad only while uses
 * remain, and the ad callback grants the stamina, counts the use and closes the panel.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;
using UnityEngine.UI;
using BackKeyCodeResult = Ixberex.BackKeyCodeResult;

namespace SydaTia.Game
{
	public class LackStaminaPanel : AbstractPanel
	{
		[SerializeField] private Button m_BtnGet;
		[SerializeField] private Button m_BtnClose;
		
		[SerializeField] private Text m_TxtMainValue;
		[SerializeField] private Text m_TxtDesc;
		[SerializeField] private Text m_TxtCount;

		protected override void OnUIInit()
		{
			base.OnUIInit();

			m_BtnGet.onClick.AddListener(OnClickGet);
			m_BtnClose.onClick.AddListener(OnClickClose);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			this.OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
			// Sends the mix-view click event, which SupplyStaminaPanel listens for to hide its mix
			// ads.
			TSingleton<Ixberex.EventSystem>.S.Send<SDKEventID>(SDKEventID.OnMixViewViewClicked);
			m_TxtMainValue.text = $"+{Define.SUPPLY_STAMINA_COUNT}";

			// Shows uses left over the limit: with a limit of 5 and 2 already used, the text reads
			// 剩余次数3/5.
			m_TxtCount.text = $"剩余次数{Define.SUPPLY_STAMINA_LIMIT - DataClassHandler<GameData>.data.staminaData.staminaSupplyCount}/{Define.SUPPLY_STAMINA_LIMIT}";
		}
		
		protected override void OnClose()
		{
			base.OnClose();
		}

		private void OnClickClose()
		{
			CloseSelfPanel();
		}

		private void OnClickGet()
		{
			if (DataClassHandler<GameData>.data.staminaData.staminaSupplyCount < Define.SUPPLY_STAMINA_LIMIT)
			{
				CustomExtensions.PlayAd("SupplyStamina", OnAdFinishSuccess, "Reward0", "MainReward");
			}
			else
			{
				TSingleton<FloatMessage>.S.ShowMsg("今日次数已用完");
			}
		}
		
		private void OnAdFinishSuccess(bool isClick)
		{
			TSingleton<StaminaMgr>.S.AddStamina(Define.SUPPLY_STAMINA_COUNT);
			DataClassHandler<GameData>.data.staminaData.AddSupplyCount();
			OnClickClose();
		}
	}
}

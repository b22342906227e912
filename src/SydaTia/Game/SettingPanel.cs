/*
 * Settings panel that shows the app version, opens the FAQ, user agreement and privacy pages
 * through Application.OpenURL, and opens the logout panel on top. OnClose sends the setting-back
 * credit event, and the back key takes the same path as the close button.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class SettingPanel : AbstractPanel
	{
		[SerializeField] private Button m_BtnClose;
		[SerializeField] private Button m_BtnQA;
		[SerializeField] private Button m_BtnUA;
		[SerializeField] private Button m_BtnPA;
		[SerializeField] private Button m_BtnLogout;
		[SerializeField] private Text m_TxtVer;
		
		protected override void OnUIInit()
		{
			base.OnUIInit();
			this.m_BtnClose.onClick.AddListener(OnClickClose);
			this.m_BtnQA.onClick.AddListener(OnClickQA);
			this.m_BtnUA.onClick.AddListener(OnClickUA);
			this.m_BtnPA.onClick.AddListener(OnClickPA);
			this.m_BtnLogout.onClick.AddListener(OnClickLogout);
		}
		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			this.m_TxtVer.text = Application.version;
		}
		
		protected override void OnClose()
		{
			base.OnClose();
			TSingleton<Ixberex.EventSystem>.S.Send<CreditEventID>(CreditEventID.OnCreditSettingBack);
		}

		private void OnClickClose()
		{
			this.CloseSelfPanel();
		}
		
		private void OnClickQA()
		{
			Application.OpenURL(CreditHttpConfig.FAQ);
		}
		
		private void OnClickUA()
		{
			Application.OpenURL(CreditHttpConfig.userAgreement);
		}
		
		private void OnClickPA()
		{
			Application.OpenURL(CreditHttpConfig.privacyAgreement);
		}

		private void OnClickLogout()
		{
			// Opens CreditLogoutPanel above the other panels, passing no arguments.
			UIMgr.S.OpenTopPanel<CreditUI>(CreditUI.CreditLogoutPanel, null);
		}
		
		/// <summary>
		/// Closes the panel just as the close button does and reports PROCESS_AND_BLOCK as the
		/// result.
		/// </summary>
		public override BackKeyCodeResult OnBackKeyDown()
		{
			this.OnClickClose();
			return BackKeyCodeResult.PROCESS_AND_BLOCK;
		}
	}
}

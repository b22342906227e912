/*
 * Collects a name and an ID number for a withdrawal. It then shows the connecting panel and sends
 * the request, tagged with the mission id passed in when the panel opened.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditWithdrawCommitPanel : AbstractPanel
    {
        [SerializeField] private Button m_BtnWithdraw;
        [SerializeField] private Button m_BtnBack;
        [SerializeField] private InputField m_InputName, m_InputID;
        private string m_MissionId;
        protected override void OnUIInit()
		{
            m_BtnWithdraw.onClick.AddListener(OnClickWithdraw);
            m_BtnBack.onClick.AddListener(OnClickBack);
		}

		protected override void OnPanelOpen(params object[] args)
		{
            OpenDependPanel(EngineUI.MaskPanel);
            if(args != null && args.Length > 0)
            {
                // Only the first argument is read, as the mission id. Without arguments, the id
                // from the previous open is kept.
                m_MissionId = args[0].ToString();
            }
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        private void OnClickWithdraw()
        {
            if(string.IsNullOrEmpty(m_InputName.text) || string.IsNullOrEmpty(m_InputID.text))
            {
                // Both fields must be non-empty, or an "name or ID number cannot be empty" message
                // is shown and nothing is sent.
                TSingleton<FloatMessage>.S.ShowMsg("姓名或身份证号不能为空");
                return;
            }
            // The connecting panel opens before the request, so its success event and 10-second
            // timeout cover the request.
            TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditServerConnectPanel);
            // The request id is "draw_" plus the mission id; for example, mission "5" becomes
            // "draw_5".
            TSingleton<CreditServerMgr>.S.WithdrawRequest("draw_" + m_MissionId, m_InputName.text, m_InputID.text, "提现活动", Application.productName);
        }
    }
}

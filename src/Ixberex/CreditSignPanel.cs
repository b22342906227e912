/*
 * A sign-in panel: opening clears the task red point and hands the day views to the container. The
 * sign button's state comes from the sign-checked event. A click submits the next sign mission and
 * logs the check-in, then clears the pending id.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditSignPanel : AbstractAnimPanel
    {
        [SerializeField] private Text m_TxtTitle;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private Button m_BtnSign;
        [SerializeField] private CreditSignContainer m_SignContainer;
        
        /// <summary>
        /// Stays at -1 until a sign-checked event supplies a day, which keeps the sign button from
        /// submitting anything.
        /// </summary>
        private int m_SignId = -1;
        protected override void OnUIInit()
		{
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnSign.onClick.AddListener(OnClickSign);
        }

		protected override void OnPanelOpen(params object[] args)
		{
            base.OnPanelOpen(args);
            OpenDependPanel(EngineUI.MaskPanel);
            m_SignId = -1;
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskRedPoint, false);
            RegisterEvent<CreditEventID>(CreditEventID.OnCreditSignChecked, UpdateButton);
            m_SignContainer.InitItems(this);
        }

        protected override void OnClose()
		{
            base.OnClose();
        }

        private void OnClickClose()
        {
            CloseSelfPanel();
        }

        private void OnClickSign()
        {
            if(m_SignId >= 0)
            {
                // The mission id comes from the stored sign id plus one; for example, a stored 2
                // submits "sign_3". The analytics event uses m_SignId plus one instead.
                TSingleton<CreditServerMgr>.S.MissionSubmit("sign_" + (DataClassHandler<CreditLocalData>.data.signData.signId + 1), 0, 0, 1);
                TMonoSingleton<DataAnalysisMgr>.S.SatoriEvt_CheckIn((m_SignId + 1).ToString());
                // Resetting here makes a second click do nothing until another sign-checked event
                // arrives.
                m_SignId = -1;
            }
        }

        private void UpdateButton(int key, params object[] args)
        {
            // The event carries whether the button is usable as args[0] and the sign day id as
            // args[1].
            if(args == null || args.Length <= 0) return;
            m_BtnSign.interactable = (bool)args[0];
            m_SignId = int.Parse(args[1].ToString());
        }
    }
}

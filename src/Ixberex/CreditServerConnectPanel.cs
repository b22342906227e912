/*
 * Shows a spinning loading image while a withdrawal request is pending. The panel closes with a
 * success message when the withdrawal-progress event arrives, or with a timeout message after 10
 * seconds. The timer id is shared between open, close and both outcomes, and it is cancelled on
 * each path.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using SydaTia.Game;

namespace Ixberex
{
    public class CreditServerConnectPanel : AbstractPanel
    {
        [SerializeField] private Image m_ImgLoading;
        private int m_TimeoutTimer = -1;
        protected override void OnUIInit()
		{
		}

		protected override void OnPanelOpen(params object[] args)
		{
            OpenDependPanel(EngineUI.MaskPanel);

            RegisterEvent<CreditEventID>(CreditEventID.OnCreditWithdrawProgressed, OnCreditWithdrawProgressed);
            // Adds 10 degrees every 0.2 seconds, with incremental looping forever, so the image
            // spins until DOKill on close or success.
            m_ImgLoading.transform
                    .DORotate(Vector3.forward * 10, 0.2f, RotateMode.FastBeyond360)
                    .SetLoops(-1, LoopType.Incremental);
            // Cancelling first keeps a reopened panel from leaving an earlier timeout running
            // alongside the new one.
            CleanTimer();
            m_TimeoutTimer = TMonoSingleton<Timer>.S.Post2Really(OnConnectTimeout, 10f);
        }

        protected override void OnClose()
		{
            base.OnClose();
            m_ImgLoading.transform.DOKill();
            CleanTimer();
        }

        private void OnConnectTimeout(int count)
        {
            TSingleton<FloatMessage>.S.ShowMsg(TDCreditLanguageTable.GetFormat("WithdrawTimeout"));
            CleanTimer();
            CloseSelfPanel();
        }

        private void CleanTimer()
        {
            // Only positive ids are treated as live. After cancelling, the field is reset to -1,
            // so repeated calls do nothing.
            if(m_TimeoutTimer > 0)
            {
                TMonoSingleton<Timer>.S.Cancel(m_TimeoutTimer);
                m_TimeoutTimer = -1;
            }
        }

        private void OnCreditWithdrawProgressed(int key, params object[] args)
        {
            TSingleton<FloatMessage>.S.ShowMsg(TDCreditLanguageTable.GetFormat("withdraw_succ"));
            m_ImgLoading.transform.DOKill();
            CleanTimer();
            CloseSelfPanel();
        }
    }
}

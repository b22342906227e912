/*
 * An egg-cracking draw panel. Pressing draw passes DoDraw as the callback to
 * CustomExtensions.PlayAd. DoDraw swings a hammer tween, which then cracks the egg and plays a
 * star tween. After that, one daily break is consumed, the remaining-count label is refreshed, and
 * an "egg" mission is submitted with the reward from CreditDrawMgr. While the sequence runs,
 * m_Drawing blocks both closing and starting another draw. Server timeout and mission-verified
 * events only restore the uncracked visuals.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class CreditBreakEggPanel : AbstractPanel
    {
        [SerializeField] private Image m_EggBefore;
        [SerializeField] private Image m_EggAfter;
        [SerializeField] private Image m_ImgHammer;
        [SerializeField] private Image m_ImgStar;
        [SerializeField] private Button m_BtnClose;
        [SerializeField] private Button m_BtnDraw;
        [SerializeField] private Text m_TxtLeft;

        private int m_DrawReward = 0;
        /// <summary>
        /// True from DoDraw until ResetDraw. OnClickClose and OnClickDraw both refuse to act while
        /// it is set.
        /// </summary>
        private bool m_Drawing = false;

        protected override void OnUIInit()
        {
            base.OnUIInit();
            m_BtnClose.onClick.AddListener(OnClickClose);
            m_BtnDraw.onClick.AddListener(OnClickDraw);
        }
        
        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);
            OpenDependPanel(EngineUI.MaskPanel);
            // Both server events share one handler, which only resets the egg, hammer and star to
            // their starting state.
            this.RegisterEvent(CreditEventID.OnCreditRequestTimeout, OnServerCallback);
            this.RegisterEvent(CreditEventID.OnCreditMissionVerified, OnServerCallback);
            ResetDraw();
            UpdateDrawInfo();
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        private void OnClickClose()
        {
            if (m_Drawing)
                return;
            CloseSelfPanel();
        }

        private void OnClickDraw()
        {
            // Ignores taps during an animation, and also when the saved daily break count is zero
            // or below.
            if (m_Drawing || DataClassHandler<CreditLocalData>.data.drawData.dailyBreakCount <= 0)
                return;
            ResetDraw();
            CustomExtensions.PlayAd("DoDraw", DoDraw, "Reward0", "MainReward");
        }

        private void DoDraw(bool click=false)
        {
            m_Drawing = true;
            // Swings the hammer from the -30 degrees set in ResetDraw to 30 degrees over 0.3
            // seconds, then calls OnDrawOver.
            m_ImgHammer.transform.DOLocalRotate(new Vector3(0f, 0f, 30f), 0.3f).SetEase(Ease.InBack).OnComplete(OnDrawOver);
        }

        private void OnDrawOver()
        {
            // If a server callback reset m_Drawing before the tween ended, the egg stays uncracked
            // and nothing is consumed.
            if (m_Drawing)
            {
                m_EggAfter.enabled = true;
                m_EggBefore.enabled = false;
                m_ImgStar.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.OutBack).OnComplete(() =>
                {
                    // The break count is spent only after the star animation completes, so the
                    // label updates after the visual reward.
                    DataClassHandler<CreditLocalData>.data.drawData.UseDailyBreakCount();
                    UpdateDrawInfo();
                    TSingleton<CreditServerMgr>.S.MissionSubmit("egg", TSingleton<CreditDrawMgr>.S.GetBreakReward(), 0, 1);
                });
            }
        }

        private void ResetDraw()
        {
            m_Drawing = false;
            m_EggAfter.enabled = false;
            m_EggBefore.enabled = true;
            m_ImgHammer.transform.localEulerAngles = new Vector3(0f, 0f, -30f);
            m_ImgStar.transform.localScale = Vector3.zero;
        }

        private void UpdateDrawInfo(int key = 0, params object[] args)
        {
            m_TxtLeft.text = string.Format("剩余{0}次", DataClassHandler<CreditLocalData>.data.drawData.dailyBreakCount);
        }

        private void OnServerCallback(int key, params object[] args)
        {
            ResetDraw();
        }
        
        public override BackKeyCodeResult OnBackKeyDown()
        {
            // The back key takes the same path as the close button, so it is ignored mid-draw but
            // still reports the key as handled.
            OnClickClose();
            return BackKeyCodeResult.PROCESS_AND_BLOCK;
        }
    }
}

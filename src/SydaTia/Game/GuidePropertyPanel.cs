/*
 * Shows a guide reward popup whose icon is the sprite named by args[0] and whose text is the coin
 * amount from args[1] in short form; the close button plays the hide animation, the panel closes
 * when it ends, and OnClose then sends OnGuidePropertyComplete.
 */
using UnityEngine;
using UnityEngine.UI;
using Ixberex;

namespace SydaTia.Game
{
    public class GuidePropertyPanel : AbstractAnimPanel {
        [SerializeField]
        private Image m_ImgIcon;
        [SerializeField]
        private Text m_TxtMainValue;
        [SerializeField]
        private Button m_BtnClose;

        protected override void OnUIInit() {
            base.OnUIInit();

            m_BtnClose.onClick.AddListener(OnClickClose);
        }

        protected override void OnPanelOpen(params object[] args) {
            base.OnPanelOpen(args);
            OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
            DealWithArgs(args);
        }

        /// <summary>
        /// Both entries are needed; with fewer than two the prefab icon and text stay as they are,
        /// and a non-numeric args[1] cannot become a BigInteger.
        /// </summary>
        void DealWithArgs(params object[] args) {
            if (args != null && args.Length > 1) {
                m_ImgIcon.sprite = FindSprite(args[0].ToString());
                m_ImgIcon.SetNativeSize();
                m_TxtMainValue.text = string.Format("获得{0}金币!", BigIntToShortHelper.BigToShortString(new BigInteger(args[1].ToString())));
            }
        }

        protected override void OnClose() {
            base.OnClose();

            TSingleton<EventSystem>.S.Send(EventID.OnGuidePropertyComplete);
        }

        protected override void OnPanelHideComplete()
        {
            base.OnPanelHideComplete();

            CloseSelfPanel();
        }

        void OnClickClose() {
            HideSelfWithAnim();
        }
    }
}

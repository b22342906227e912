/*
 * Shop panel with tab toggles whose close button is wired on each open and cleared on close.
 */
using UnityEngine;
using UnityEngine.UI;

using Ixberex;

namespace SydaTia.Game
{
    public class IAPPanel : AbstractAnimPanel
    {
        [Header("MyFields")]
        [SerializeField] private Button m_BtnCloseUI;
        [SerializeField] private Toggle[] m_Toggles;
        [SerializeField] private Text m_Title;
        [SerializeField] private Text m_GemTabText;
        [SerializeField] private Text m_MemberTabText;
        [SerializeField] private Text m_ProTabText;

        protected override void OnUIInit()
        {
            base.OnUIInit();
        }

        protected override void OnPanelOpen(params object[] args)
        {
            base.OnPanelOpen(args);

            // Added on every open and removed in OnClose, so handlers do not stack as long as
            // OnClose runs between opens.
            m_BtnCloseUI.onClick.AddListener(OnClickCloseBtn);
        }

        protected override void OnClose()
        {
            base.OnClose();
            m_BtnCloseUI.onClick.RemoveAllListeners();
        }

        private void OnClickCloseBtn()
        {
            CloseSelfPanel();
        }

        /// <summary>
        /// Switches tabs by turning on the toggle at index; an index outside m_Toggles throws.
        /// </summary>
        public void ChangeToggle(int index)
        {
            m_Toggles[index].isOn = true;
        }
    }
}

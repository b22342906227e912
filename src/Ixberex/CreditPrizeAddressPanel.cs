/*
 * Keeps four prize-delivery fields in PlayerPrefs: opening fills the inputs from the saved keys,
 * or from empty strings. Confirm writes all four back and closes. Back, and the device back key,
 * close without saving.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

namespace Ixberex
{
    public class CreditPrizeAddressPanel : AbstractPanel
    {
        [SerializeField] private InputField m_InputName;
        [SerializeField] private InputField m_InputPhoneNum;
        [SerializeField] private InputField m_InputAddr;
        [SerializeField] private InputField m_InputComment;
        [SerializeField] private Button m_BtnConfirm;
        [SerializeField] private Button m_BtnBack;

        protected override void OnUIInit()
		{
			base.OnUIInit();
            m_BtnConfirm.onClick.AddListener(OnClickConfirm);
            m_BtnBack.onClick.AddListener(OnClickBack);
		}

		protected override void OnPanelOpen(params object[] args)
		{
            base.OnPanelOpen(args);
            OpenDependPanel(EngineUI.MaskPanel);
            m_InputName.text = PlayerPrefs.GetString("act_prize_info_realname", "");
            m_InputPhoneNum.text = PlayerPrefs.GetString("act_prize_info_phonenum", "");
            m_InputAddr.text = PlayerPrefs.GetString("act_prize_info_addr", "");
            m_InputComment.text = PlayerPrefs.GetString("act_prize_info_comment", "");
        }

        protected override void OnClose()
		{
            base.OnClose();
        }

        private void OnClickConfirm()
        {
            PlayerPrefs.SetString("act_prize_info_realname", m_InputName.text);
            PlayerPrefs.SetString("act_prize_info_phonenum", m_InputPhoneNum.text);
            PlayerPrefs.SetString("act_prize_info_addr", m_InputAddr.text);
            PlayerPrefs.SetString("act_prize_info_comment", m_InputComment.text);
            CloseSelfPanel();
        }

        private void OnClickBack()
        {
            CloseSelfPanel();
        }

        /// <summary>
        /// Returning PROCESS_AND_BLOCK marks the back key as handled, so it acts on this panel
        /// only.
        /// </summary>
        public override BackKeyCodeResult OnBackKeyDown()
		{
			OnClickBack();

            return BackKeyCodeResult.PROCESS_AND_BLOCK;
		}
    }
}

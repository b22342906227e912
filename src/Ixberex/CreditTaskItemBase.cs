/*
 * Shows one credit task row. The recorder passed to UpdateItem is kept so the index-only overload
 * can redraw it, and SetItemInfo fills points, title, description and a progress bar. A completed
 * task shows the finish button, which is disabled once rewarded; an unfinished one shows its
 * progress. The finish click is wired only while the object is enabled and asks the stored
 * recorder for its reward.
 */
using DG.Tweening;
using SydaTia.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	public class CreditTaskItemBase : MonoBehaviour
	{
		[SerializeField]
		private Button m_BtnBg;
		[SerializeField]
		private Text m_TxtPt;
		[SerializeField]
		private Text m_TxtTitle;
        [SerializeField]
        private Text m_TxtDesc;
		[SerializeField]
		private Button m_BtnUnfinish;
		[SerializeField]
		private Button m_BtnFinish;
		[SerializeField]
		private Text m_TxtBtnFinish;
		[SerializeField]
		private Text m_TxtProgress;
		[SerializeField]
		private Image m_ImgProgressFill;

		private CreditTaskRecorder m_Recorder;
		
		public void UpdateItem(AbstractPanel panel, CreditTaskRecorder recorder, int index)
		{
			m_Recorder = recorder;
			SetItemInfo(panel, recorder, index);
		}

		/// <summary>
		/// Redraws from the recorder kept by the other overload; it does nothing until one has been
		/// set.
		/// </summary>
		public void UpdateItem(AbstractPanel panel, int index)
		{
			if (m_Recorder == null)
			{
				return;
			}
			SetItemInfo(panel, m_Recorder, index);
		}

        void SetItemInfo(AbstractPanel panel, CreditTaskRecorder recorder, int index)
        {
            m_TxtPt.text = recorder.GetPtNum().ToString();
            m_TxtTitle.text = TDCreditLanguageTable.GetFormat(recorder.GetTitle(), recorder.goal);
            m_TxtDesc.text = recorder.GetDes();
            
            if(recorder.completed)
            {
                m_TxtBtnFinish.text = recorder.rewarded ? "已领取" : "领取";
                m_ImgProgressFill.fillAmount = 1;
                m_TxtProgress.text = string.Format("{0}/{1}", recorder.goal, recorder.goal);
                m_BtnFinish.interactable = !recorder.rewarded;
                m_BtnFinish.gameObject.SetActive(true);
                m_BtnUnfinish.gameObject.SetActive(false);
                m_BtnBg.interactable = !recorder.rewarded;
            }
            else
            {
                m_TxtBtnFinish.text = "未完成";
                // Progress as a fraction clamped to 0..1: current 3 of goal 4 gives 0.75.
                // Multiplying by 1f avoids integer division.
                m_ImgProgressFill.fillAmount = Mathf.Clamp01(recorder.current * 1f / recorder.goal);
                m_TxtProgress.text = string.Format("{0}/{1}", recorder.current, recorder.goal);
                m_BtnUnfinish.gameObject.SetActive(true);
                m_BtnFinish.gameObject.SetActive(false);
                m_BtnBg.interactable = true;
            }
            // The bar takes one colour when full, which includes every completed task, and another
            // otherwise.
            m_ImgProgressFill.color = m_ImgProgressFill.fillAmount >= 1.0 ? Helper.String2ColorHex("C475E3"): Helper.String2ColorHex("72C6EF");
		}

		void OnEnable()
		{
			m_BtnFinish.onClick.AddListener(OnClickFinish);
		}

		void OnDisable()
		{
			// Clears all listeners so that enabling again does not register OnClickFinish twice.
			m_BtnFinish.onClick.RemoveAllListeners();
		}


		void OnDestroy()
		{
			m_Recorder = null;
		}

		void OnClickFinish()
		{
			if (m_Recorder == null)
			{
				return;
			}
			m_Recorder.RequestReward();
		}
	}
}

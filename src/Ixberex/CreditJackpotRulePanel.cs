/*
 * Shows the jackpot rules over a mask and closes on the back button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	public class CreditJackpotRulePanel : AbstractPanel
	{
		[SerializeField] private Button m_BtnBack;
		[SerializeField] private Text m_TxtRule;

		protected override void OnUIInit()
		{
			m_BtnBack.onClick.AddListener(OnClickBack);
		}

		protected override void OnPanelOpen(params object[] args)
		{
			OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
			// Turns literal backslash-n sequences and <br> tags into real line breaks; later
			// openings find nothing left to replace.
			m_TxtRule.text = m_TxtRule.text.Replace("\\n", "\n");
			m_TxtRule.text = m_TxtRule.text.Replace("<br>", "\n");
		}
		
		private void OnClickBack()
		{
			CloseSelfPanel();
		}
	}
}

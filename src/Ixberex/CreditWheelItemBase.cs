/*
 * Labels one wheel slot from its config: a positive amount is shown above the localized unit,
 * otherwise the localized losing text appears; the icon is always hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using SydaTia.Game;

namespace Ixberex
{
	public class CreditWheelItemBase : MonoBehaviour
	{
		[SerializeField]
		private Text m_TxtDes;

		[SerializeField]
		private Image m_ImgIcon;

		public void UpdateItem(AbstractPanel panel, TDCreditWheel conf, int index)
		{
			m_TxtDes.text = conf.amount > 0 ? string.Format("{0}\n{1}", conf.amount, TDCreditLanguageTable.GetFormat("spin_unit")) : TDCreditLanguageTable.GetFormat("spin_losing");
			m_ImgIcon.gameObject.SetActive(false);
		}
	}
}

/*
 * Binds each prize item found under this object to a row of the prize table by position, and opens
 * the address panel from its button.
 */
namespace Ixberex
{
	using SydaTia.Game;
	using UnityEngine;
	using UnityEngine.UI;

	public class CreditMyPrizeGroup : MonoBehaviour
	{
		public CreditActPrizeItemBase[] m_PrizeItemArray;

		[SerializeField]
		public Button m_BtnAddress;

		public void Init()
		{
			m_PrizeItemArray = GetComponentsInChildren<CreditActPrizeItemBase>();

			// Child i takes the id of table row i, so the table needs at least as many rows as
			// there are children.
			for (int i = 0; i < m_PrizeItemArray.Length; i++)
			{
				m_PrizeItemArray[i].InitItem(TDCreditPrizeTable.dataList[i].id);
			}

			m_BtnAddress.onClick.AddListener(OnClickAddress);
		}

		private void OnClickAddress()
		{
			TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditPrizeAddressPanel);
		}
	}
}

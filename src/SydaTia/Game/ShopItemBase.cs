/*
 * One cell of the shop list. ShopPanel's cell renderer finds this component on each cell root and
 * calls SetItem with the panel and the cell index as the id. OnGasAdd has the event-handler
 * signature and redraws through RefreshUI.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class ShopItemBase : IUListItemView
	{
		[SerializeField] private Image m_ImgIcon;
		[SerializeField] private Text m_TxtLvl;
		[SerializeField] private Text m_TxtName;
		[SerializeField] private Button m_BtnBuy;
		[SerializeField] private Image m_ImgCoinBuy;
		[SerializeField] private Image m_ImgGasBuy;
		[SerializeField] private Text m_TxtBuy;

		private Image[] m_ImgList;

		private PopButton m_PopCtrl;
		
		private void Awake()
		{
		}

		public void SetItem(AbstractPanel panel, int id)
		{
			
		}
		
		private void OnGasAdd(int key, params object[] param)
		{
			RefreshUI();
		}

		private void RefreshUI()
		{
			
		}

		private void OnClickBuy()
		{
			
		}
	}
}

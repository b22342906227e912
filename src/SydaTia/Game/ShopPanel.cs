/*
 * Animated shop panel whose list view fills each cell through OnCellRenderer. Closing by button or
 * back key starts the hide animation, and the panel closes itself only when that animation
 * completes.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace SydaTia.Game
{
	public class ShopPanel : AbstractAnimPanel
	{
		[SerializeField] private Text m_TxtTitle;
		[SerializeField] private Button m_BtnClose;

		[SerializeField] private ScrollRect m_Scroll;
		[SerializeField] private USimpleListView m_LstView;
		
		protected override void OnUIInit()
		{
			base.OnUIInit();
			m_BtnClose.onClick.AddListener(this.OnClickClose);
			m_LstView.SetCellRenderer(new IUListView.CellRenderer(OnCellRenderer));
		}
		
		protected override void OnPanelOpen(params object[] args)
		{
			base.OnPanelOpen(args);
			this.OpenDependPanel<EngineUI>(EngineUI.MaskPanel);
		}

		protected override void OnPanelHideComplete()
		{
			base.OnPanelHideComplete();
			this.CloseSelfPanel();
		}
		
		protected override void OnClose()
		{
			base.OnClose();
		}
		
		private void OnClickClose()
		{
			this.HideSelfWithAnim();
		}

		private void OnCellRenderer(Transform trsRoot, int index)
		{
			ShopItemBase tShopItem = trsRoot.GetComponent<ShopItemBase>();
			// Cells without a ShopItemBase are skipped instead of throwing.
			if (tShopItem == null)
			{
				return;
			}
			
			// The list index is passed straight through as the item id.
			tShopItem.SetItem(this, index);
		}
		
		public override BackKeyCodeResult OnBackKeyDown()
		{
			OnClickClose();
			return BackKeyCodeResult.PROCESS_AND_BLOCK;
		}
	}
}

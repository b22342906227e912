/*
 * Shows one withdrawal option's cash and point price, and keeps index, cash and needPt so callers
 * can read the chosen option back. The new marker, when assigned, shows only for a limit of 1.
 */
using UnityEngine;
using UnityEngine.UI;
using SydaTia.Game;

namespace Ixberex
{
	public class CreditWithdrawItemBase : MonoBehaviour
	{
		[SerializeField]
		private Text m_TxtCash;
		[SerializeField]
		private Image m_ImgNew;
		[SerializeField]
		private Text m_TxtPt;

		private int m_Index;
		private int m_NeedPt;
		private double m_Cash;

		public int index { get { return m_Index; } }
		public int needPt { get { return m_NeedPt; }}
		public double cash { get { return m_Cash; }}

		public void UpdateItem(int index, CreditWithdrawItemData data)
		{
			m_Index = index;
			m_TxtCash.text = string.Format("{0}元", data.cash);
			m_Cash = data.cash;
			m_NeedPt = data.needPt;
			m_TxtPt.text = string.Format("售价:{0}{1}", data.needPt, "金币");
            if (m_ImgNew!=null)
            {
				m_ImgNew.gameObject.SetActive(data.limit == 1);
			}
        }
	}
}

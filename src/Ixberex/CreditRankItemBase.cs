/*
 * Fills one leaderboard row. The zero-based position picks a medal sprite for the top three and a
 * plain background otherwise. Missing data shows a placeholder entry.
 */
namespace Ixberex
{
	using UnityEngine.UI;
	using UnityEngine;

	public class CreditRankItemBase : IUListItemView
	{
		[SerializeField]
		private Image m_ImgIcon;
		[SerializeField]
		private Text m_TxtRank;
		[SerializeField]
		private Text m_TxtName;
		[SerializeField]
		private Text m_TxtValue;

		/// <summary>
		/// id is the zero-based position; data may be null for an empty slot.
		/// </summary>
		public void SetItem(AbstractPanel panel, int id, CreditRankPanel.RankData data)
		{
			switch (id)
			{
				case 0:
					m_ImgIcon.sprite = panel.FindSprite("rank1");
					break;

				case 1:
					m_ImgIcon.sprite = panel.FindSprite("rank2");
					break;

				case 2:
					m_ImgIcon.sprite = panel.FindSprite("rank3");
					break;

				default:
					m_ImgIcon.sprite = panel.FindSprite("rank_bg");
					break;
			}
			m_ImgIcon.SetNativeSize();

			// The number is shown only below the medals. For example, id 3 shows "4", while ids 0
			// to 2 rely on the medal alone.
			m_TxtRank.text = (id + 1).ToString();
			m_TxtRank.gameObject.SetActive(id > 2);

			if (data != null)
			{
				// One fixed word in the name is replaced with another before display.
				m_TxtName.text = data.name.Replace("游客", "用户");
				m_TxtValue.text = data.value;
			}
			else
			{
				// A null entry shows a placeholder name and a value of 0.
				m_TxtName.text = "虚位以待";
				m_TxtValue.text = "0";
			}
		}
	}
}

/*
 * Shows one jackpot reward slot: its icon and description come from the table row whose id the
 * draw group passes in. In test mode it also listens for draw results and displays running counts.
 * It tallies how often this slot was drawn and shows the current totals for its reward type from
 * the shared jackpot data.
 */
using SydaTia.Game;
using UnityEngine.UI;
using UnityEngine;

namespace Ixberex
{
	public class CreditDrawItemBase : MonoBehaviour
	{
		[SerializeField]
		private Image m_ImgIcon;
		[SerializeField]
		private Text m_TxtDes;
		private TDCreditJackpotItem m_Conf;

		//test
		[SerializeField]
		private GameObject testRoot;
		[SerializeField]
		private Text m_TextCount;
		[SerializeField]
		Text m_TextCurTime;
		[SerializeField]
		Text m_TextSaveTime;
		/// <summary>
		/// Counts draws in this session only; it is not saved.
		/// </summary>
		private int m_CurDrawTime;

		/// <summary>
		/// The panel supplies the sprite by the icon name in the config. SetNativeSize then sizes
		/// the image to that sprite.
		/// </summary>
		public void Init(AbstractPanel panel, int _rwdId, bool _isTest = false)
		{
			m_Conf = TDCreditJackpotItemTable.GetData(_rwdId);
			m_ImgIcon.sprite = panel.FindSprite(m_Conf.rwdIcon);
			m_TxtDes.text = m_Conf.des;
			m_ImgIcon.SetNativeSize();

			CheckSetTest(_isTest);
		}

		public TDCreditJackpotItem GetData()
		{
			return m_Conf;
		}

		void CheckSetTest(bool _istest)
		{
			if (_istest)
			{
				testRoot.SetActive(true);
				// The handler is removed before it is added, so a repeated Init does not register
				// it twice.
				TSingleton<EventSystem>.S.UnRegister(CreditEventID.CreditRefreshDrawTestDatas, TestCreditRefreshDrawTestDatas);
				TSingleton<EventSystem>.S.Register(CreditEventID.CreditRefreshDrawTestDatas, TestCreditRefreshDrawTestDatas);
			}
			else
			{
				TSingleton<EventSystem>.S.UnRegister(CreditEventID.CreditRefreshDrawTestDatas, TestCreditRefreshDrawTestDatas);
				testRoot.SetActive(false);
			}
		}

		/// <summary>
		/// Unregisters so the event system no longer calls into a destroyed item.
		/// </summary>
		void OnDestroy()
		{
			TSingleton<EventSystem>.S.UnRegister(CreditEventID.CreditRefreshDrawTestDatas, TestCreditRefreshDrawTestDatas);
		}

		/// <summary>
		/// The first argument is the drawn reward id. Only the matching slot increments its
		/// counter, but every slot refreshes its totals. Types without a case leave their count
		/// texts unchanged.
		/// </summary>
		void TestCreditRefreshDrawTestDatas(int key, params object[] para)
		{
			if (int.Parse(para[0].ToString())== m_Conf.id)
			{
				m_CurDrawTime++;
			}

			var jackpotData = DataClassHandler<CreditJackpotData>.data;
			switch (m_Conf.type.GetStringEnum<PropertyType>())
			{
				case PropertyType.Coin:
					m_TextCount.text = "";
					m_TextSaveTime.text = "";
					break;
				case PropertyType.CoinBagPiece:
					m_TextCount.text = $"当前获得数量:{jackpotData.m_TotalCoinsChip.ToString("0.00")}";
					m_TextSaveTime.text = "";
					break;
				case PropertyType.IphonePiece:
					m_TextCount.text = $"当前获得数量:{jackpotData.m_PhoneChip.ToString("0.00")}";
					// The save table is indexed by this slot's config id, so that id must have an
					// entry.
					m_TextSaveTime.text = $"存档数量:{jackpotData.GetDrawItemData()[m_Conf.id].m_DrawNum}";
					break;
				case PropertyType.IphoneSuperPiece:
					m_TextCount.text = $"当前获得数量:{jackpotData.m_SuperPhoneChip.ToString("0.00")}";
					m_TextSaveTime.text = $"存档数量:{jackpotData.GetDrawItemData()[m_Conf.id].m_DrawNum}";
					break;
				default:
					break;
			}

			m_TextCurTime.text = $"当前抽到次数:{m_CurDrawTime}";
		}
	}
}

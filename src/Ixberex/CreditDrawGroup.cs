/*
 * Runs the jackpot draw. StartDraw picks a random reward id, then a coroutine moves a cover image
 * over the reward items for three full laps and a partial lap that stops on the chosen item.
 * EndDraw then applies the reward. Piece rewards go straight into the shared jackpot data. Coin
 * rewards are submitted to the server and finished when OnJackPotActDone arrives. The caller's
 * callback runs once, either when the result pops up or when the request times out.
 */
namespace Ixberex
{
	using System.Collections;
	using SydaTia.Game;
	using System.Collections.Generic;
	using DG.Tweening;
	using System;
	using UnityEngine;
	using UnityEngine.UI;

	public class CreditDrawGroup : MonoBehaviour
	{
		[SerializeField]
		private List<CreditDrawItemBase> m_RwdItemList = new List<CreditDrawItemBase>();
		[SerializeField]
		private Image m_CoverImg;
		/// <summary>
		/// Id of the reward chosen by the current draw; it also indexes the reward item list.
		/// </summary>
		private int m_RwdId;
		/// <summary>
		/// True while idle; StartDraw clears it and EndDraw sets it again.
		/// </summary>
		private bool m_DrawStop = true;
		private const int REWARD_TOTAL_NUM = 8;
		/// <summary>
		/// Transforms for the final partial lap; only its count is read, to decide where the cover
		/// stops.
		/// </summary>
		private List<Transform> m_ChooseList = new List<Transform>();
		/// <summary>
		/// Held from StartDraw until the result is shown. It is cleared after being invoked, so it
		/// runs at most once per draw.
		/// </summary>
		private Action m_Callback;
		/// <summary>
		/// Filled lazily on the first reward check and reused afterwards.
		/// </summary>
		private CreditJackpotData m_SaveData;
		private AbstractPanel m_ParentPanel;

		//test
		bool m_IsTest;

		/// <summary>
		/// Must be called before StartDraw: it registers the coin result and timeout handlers and
		/// binds every reward item to its table row.
		/// </summary>
		public void Init(AbstractPanel _parentPanel, bool _istest = false)
		{
			m_IsTest = _istest;
			m_ParentPanel = _parentPanel;

			m_ParentPanel.RegisterEvent(CreditEventID.OnJackPotActDone, AddCoinReward);
			_parentPanel.RegisterEvent(CreditEventID.OnCreditRequestTimeout, OnCreditRequestTimeout);
			InitItems();
		}

		/// <summary>
		/// Acts only while a draw still waits on its callback. It then finishes the draw, adjusts
		/// the two draw counters and hides the cover.
		/// </summary>
		void OnCreditRequestTimeout(int key, params object[] param)
		{
			if (m_Callback != null)
			{
				CallBack();
				DataClassHandler<CreditJackpotData>.data.AddDrawnCount(1);
				DataClassHandler<CreditJackpotData>.data.SubCurrentDrawCount();
				m_CoverImg.gameObject.SetActive(false);
				m_Callback = null;
			}
		}

		/// <summary>
		/// Three full laps at 0.05 s per step, then a slower 0.1 s partial lap. With eight items
		/// and reward id 3, the last lap visits indices 0 to 3 and stops on item 3.
		/// </summary>
		IEnumerator CoverImgMove()
		{
			int i = 0;

			while (i < m_RwdItemList.Count)
			{
				m_CoverImg.transform.position = m_RwdItemList[i].transform.position;
				yield return new WaitForSeconds(0.05f);
				i++;
			}
			i = 0;
			while (i < m_RwdItemList.Count)
			{
				m_CoverImg.transform.position = m_RwdItemList[i].transform.position;
				yield return new WaitForSeconds(0.05f);
				i++;
			}
			i = 0;
			while (i < m_RwdItemList.Count)
			{
				m_CoverImg.transform.position = m_RwdItemList[i].transform.position;
				yield return new WaitForSeconds(0.05f);
				i++;
			}
			i = 0;
			// The loop is bounded by the choose list but reads the reward list, whose first
			// entries are the same transforms.
			while (i < m_ChooseList.Count)
			{
				m_CoverImg.transform.position = m_RwdItemList[i].transform.position;
				yield return new WaitForSeconds(0.1f);
				i++;
			}
			yield return new WaitForSeconds(0.1f);
			EndDraw();
		}

		int GetRwdId()
		{
			return TSingleton<CreditJackpotMgr>.S.GetRandomDrawId();
		}

		/// <summary>
		/// The count is (m_RwdId + 1) mod 8. For id 5 that gives 6 entries, ending on item 5. For
		/// id 7 it gives 0, so the partial lap is skipped and the cover rests on the last item of
		/// the third lap.
		/// </summary>
		void ResetChooseList()
		{
			m_ChooseList.Clear();
			for (int i = 0; i < (m_RwdId + 1) % REWARD_TOTAL_NUM; i++)
			{
				m_ChooseList.Add(m_RwdItemList[i].transform);
			}
		}

		/// <summary>
		/// Dispatches on the configured reward type of m_RwdId. Piece types update the saved data,
		/// hide the cover, run the callback and open the result popup.
		/// </summary>
		void CheckAddReward()
		{
			if (m_SaveData == null)
			{
				m_SaveData = DataClassHandler<CreditJackpotData>.data;
			}

			var conf = TDCreditJackpotItemTable.GetData(m_RwdId);
			switch (conf.type.GetStringEnum<PropertyType>())
			{
				case PropertyType.Coin:
					// Coin rewards only send the submission here. The cover stays up and the
					// callback waits until AddCoinReward or the timeout handler runs.
					TSingleton<CreditServerMgr>.S.MissionSubmit(conf.portId, 0, 0, 1);
					break;

				case PropertyType.GameToken:
					break;

				case PropertyType.CoinBagPiece:
					m_SaveData.AddCoinBagPiece(conf.amount);
					m_CoverImg.gameObject.SetActive(false);
					CallBack();
					TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditJackpotPopPanel, m_RwdId);
					break;

				case PropertyType.IphonePiece:
				case PropertyType.TvPiece:
					m_SaveData.AddPhoneChips(conf.amount);
					m_CoverImg.gameObject.SetActive(false);
					// The per-item draw counter is bumped only when the save data has an entry for
					// this id.
					m_SaveData.GetSingleDrawItemData(conf.id)?.AddOneTime();
					CallBack();
					TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditJackpotPopPanel, m_RwdId);
					break;

				case PropertyType.IphoneSuperPiece:
				case PropertyType.TvSuperPiece:
					m_SaveData.AddSuperPhoneChips(conf.amount);
					m_CoverImg.gameObject.SetActive(false);
					m_SaveData.GetSingleDrawItemData(conf.id)?.AddOneTime();
					CallBack();
					TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditJackpotPopPanel, m_RwdId);
					break;

				default:
					break;
			}
		}

		public bool IsDrawStop()
		{
			if (m_DrawStop)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The stop flag is set before the reward is applied, so IsDrawStop is already true when
		/// the callback runs.
		/// </summary>
		private void EndDraw()
		{
			m_DrawStop = true;
			CheckAddReward();

			if (m_IsTest)
			{
				TSingleton<EventSystem>.S.Send(CreditEventID.CreditRefreshDrawTestDatas, m_RwdId);
			}
		}

		/// <summary>
		/// Clears the field after invoking, so a later timeout or result event cannot run the same
		/// callback twice.
		/// </summary>
		private void CallBack()
		{
			if (m_Callback != null)
			{
				m_Callback.Invoke();
				m_Callback = null;
			}
		}

		/// <summary>
		/// Expects at least two arguments, a mission id and a record id. Any shorter argument list
		/// is ignored.
		/// </summary>
		void AddCoinReward(int key, params object[] args)
		{
			if (args != null && args.Length > 1)
			{
				string missionId = args[0].ToString();
				string recordId = args[1].ToString();

				var conf = TDCreditJackpotItemTable.GetJackpotItemConf(missionId);

				// An unknown mission id returns early, leaving the cover visible and the callback
				// pending.
				if (conf == null)
				{
					return;
				}

				m_CoverImg.gameObject.SetActive(false);
				CallBack();
				TMonoSingleton<UIMgr>.S.OpenPanel(CreditUI.CreditJackpotPopPanel, m_RwdId, missionId, recordId);

				if (m_IsTest)
				{
					TSingleton<EventSystem>.S.Send(CreditEventID.CreditRefreshDrawTestDatas, m_RwdId);
				}
			}
		}

		/// <summary>
		/// A new reward id is drawn on every call, even if a previous draw has not ended.
		/// </summary>
		public void StartDraw(Action _callback)
		{
			m_RwdId = GetRwdId();

			m_DrawStop = false;
			ResetChooseList();

			// A null callback keeps any callback still pending from an earlier draw.
			if (_callback != null)
			{
				m_Callback = _callback;
			}

			m_CoverImg.gameObject.SetActive(true);

			// Test mode skips the animation and resolves the reward at once.
			if (m_IsTest)
			{
				EndDraw();
				return;
			}

			StartCoroutine(CoverImgMove());
		}

		/// <summary>
		/// The serialized reward list must hold at least as many items as the jackpot table has
		/// rows.
		/// </summary>
		private void InitItems()
		{
			for (int i = 0; i < TDCreditJackpotItemTable.count; i++)
			{
				m_RwdItemList[i].Init(m_ParentPanel, i, m_IsTest);
			}
		}
	}
}

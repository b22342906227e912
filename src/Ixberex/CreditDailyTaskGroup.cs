/*
 * Fills a scroll list with one cloned row per daily task recorder in the local credit data. It
 * then refreshes every row whenever a task reward is verified or a task is checked.
 */
namespace Ixberex
{
	using SydaTia.Game;
	using UnityEngine;

	public class CreditDailyTaskGroup : CreditTaskGroupBase
	{
		public override void InitItems(AbstractPanel panel)
		{
			panel.RegisterEvent(CreditEventID.OnCreditTaskRewardVerified, UpdateItems);
			panel.RegisterEvent(CreditEventID.OnCreditTaskChecked, UpdateItems);

			int index = 0;
			foreach (CreditDailyTaskRecorder item in DataClassHandler<CreditLocalData>.data.taskData.GetDailyMap().Values)
			{
				// The clone takes the template's active state, which is why the template is hidden
				// only after this loop.
				var obj = Instantiate(m_ItemBase.gameObject);

				obj.transform.parent = m_Scroll.content;
				obj.transform.ResetTrans();
				m_ObjItems.Add(obj);

				obj.GetComponent<CreditTaskItemBase>().UpdateItem(panel, item, index);
				index++;
			}

			// The base call must stay after the loop: it stores the panel for later refreshes and
			// hides the template.
			base.InitItems(panel);
		}
	}
}

/*
 * Game-specific hooks for the credit task system: a level report counts only at the saved max
 * level, and level or shake_coin missions open panels, play sounds or start the next level. Each
 * handler returns true when the mission id matches its substring and false otherwise.
 */
using Ixberex;

namespace SydaTia.Game
{
	public class GameParamValidator : CreditGameParamValidator
	{
		public override bool IsLevelReportEvt(int target)
		{
			return DataClassHandler<GameData>.data.maxLevel == target;
		}

		public override bool HandleGameItemMission(CreditHttpPortData.Mission_Submit.SubData data)
		{
			if (data.record.mission_id.Contains("level_"))
			{
				int multi = 1;
				var missionInfo = TSingleton<CreditTaskMgr>.S.GetServerMissionInfo(data.record.mission_id);
				if (missionInfo != null)
				{
					// Without server info the multiplier stays 1; a fractional bonus is truncated,
					// e.g. 2.7 becomes 2.
					multi = (int)missionInfo.bonus;
				}
				TMonoSingleton<UIMgr>.S.OpenPanel(UIID.LevelRewardPanel, multi, missionInfo != null ? missionInfo.max_multiply : 1, data.record.mission_id, data.record.id);
				TMonoSingleton<AudioMgr>.S.PlaySound("levelclear", false);
				return true;
			}

			return false;
		}

		public override bool HandleGlobalMissionOverLimit(string missionId)
		{
			if (missionId.Contains("level_"))
			{
				// The next level starts 1 s later through LevelMgr's delayed call.
				TMonoSingleton<LevelMgr>.S.CallWithDelay(() =>
				{
					TMonoSingleton<WordMgr>.S.StartNextLevel();
				},1.0f);
				TMonoSingleton<AudioMgr>.S.PlaySound("levelclear");
				return true;
			}

			return false;
		}
		
		public override bool HandleDailyMissionOverLimit(string missionId)
		{
			if (missionId.Contains("shake_coin"))
			{
				TMonoSingleton<UIMgr>.S.OpenTopPanel<CreditUI>(CreditUI.CreditCommonPopPanel, null, "当前奖励超出每日领取次数上限");
				return true;
			}

			return false;
		}
	}
}

/*
 * Default answers for credit-game checks: the level is -1 and every handler returns false, so a
 * subclass overrides only the checks its game needs.
 */
using SydaTia.Game;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Ixberex {
    public class CreditGameParamValidator : object {
        public virtual int GetGameLvl() => -1;

        public virtual bool IsLevelReportEvt(int target) {
            return false;
        }

        public virtual bool HandleGameItemMission(CreditHttpPortData.Mission_Submit.SubData data) {
            return false;
        }

        public virtual bool HandleDailyMissionOverLimit(string missionId) {
            return false;
        }

        public virtual bool HandleGlobalMissionOverLimit(string missionId) {
            return false;
        }
    }
}

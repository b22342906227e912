namespace Ixberex {
    public static class CreditUtils {

        /// <summary>
        /// Level 0 or below keeps the id; level 2 turns "task" into "stage3_task".
        /// </summary>
        public static string GetStagedMissionId(string id) {
            var lvl = CreditRemoteConfMgr.S.coinDampingHandler.coinDampingLvl;
            return lvl <= 0 ? id: $"stage{lvl+1}_{id}";
        }

        /// <summary>
        /// An id containing "stage" loses everything up to the first underscore, e.g. "stage3_task" gives "task".
        /// </summary>
        public static string GetOriginMissionId(this string id) {
            if (id.Contains("stage")) id = id.Substring(id.IndexOf('_')+1); //去掉阶段性前缀
            return id;
        }

        /// <summary>
        /// The damping factor is picked by level, and the product is truncated to an int.
        /// </summary>
        public static int GetStagedRewardAmount(int amount) {
            var lvl = CreditRemoteConfMgr.S.coinDampingHandler.coinDampingLvl;
            var factors = CreditRemoteConfMgr.S.commonHandler.ratioDampings;
            return lvl >= factors.Length ? (int)(amount * factors[factors.Length-1]) : (int)(amount * factors[lvl]);
        }
    }
}

/*
 * Runs the daily shake draw. It picks a random id from the remaining draw ids, records it, opens
 * the reward panel with that id and raises the draw events. GetDrawReward grants a prize by type:
 * coins through the credit server, stamina through StaminaMgr, or hint chances through local data.
 */
using System.Linq;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class ShakeDrawMgr : TSingleton<ShakeDrawMgr>
    {
        public void Init()
        {
        }

        public void DoDraw()
        {
            // An empty list means no draws are left today, and the user only sees a message.
            if (GameData.data.shakeDrawData.lstDrawedIds.Count > 0)
            {
                int index = Ixberex.RandomHelper.Range(0, GameData.data.shakeDrawData.lstDrawedIds.Count);
                int drawId = GameData.data.shakeDrawData.lstDrawedIds[index];
                GameData.data.shakeDrawData.AddDrawRecord(drawId);
                TMonoSingleton<UIMgr>.S.OpenPanel(UIID.ShakeRewardPanel, drawId);

                TSingleton<EventSystem>.S.Send(EventID.OnDrawComplete);
                // Also triggers a credit-task check so that tasks based on draw counts can update.
                TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditTaskTrigger, CreditTaskType.CheckDrawCount);
            }
            else
            {
                TSingleton<FloatMessage>.S.ShowMsg("今日抽奖次数已用完,明日再来哦");
            }

        }
        /// <param name="typeEnum">奖励类型</param>
        /// <param name="reward">奖励数量</param>
        public void GetDrawReward(ShakeDrawTypeEnum typeEnum,int reward)
        {
            switch (typeEnum)
            {
                case ShakeDrawTypeEnum.Coin:
                    // The coin amount is converted by CreditUtils before it is submitted, and the
                    // message shows coin_delta from the server reply rather than the local amount.
                    reward = CreditUtils.GetStagedRewardAmount(reward);
                    TSingleton<CreditServerMgr>.S.MissionSubmit("shake_coin", (data) =>
                    {
                        TSingleton<FloatMessage>.S.ShowMsg(StringHelper.MakeString("金币", "+", data.coin_delta));
                    },bonus:reward);
                    break;
                case ShakeDrawTypeEnum.Stamina:
                    // Goes through StaminaMgr rather than the data object so that the recovery
                    // timer is started or stopped to match the new total.
                    TSingleton<StaminaMgr>.S.AddStamina(reward);
                    TSingleton<FloatMessage>.S.ShowMsg(StringHelper.MakeString("体力","+",reward));
                    break;
                case ShakeDrawTypeEnum.Hint:
                    GameData.data.hintData.AddHintChance(reward);
                    TSingleton<FloatMessage>.S.ShowMsg(StringHelper.MakeString("提醒道具", "+", reward));
                    break;
                // Nothing, and any value not listed above, grants nothing and shows no message.
                default:
                    break;
            }
        }

        public enum ShakeDrawTypeEnum
        {
            Coin,
            Stamina,
            Hint,
            Nothing
        }
    }
}

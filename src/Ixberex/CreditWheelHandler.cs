/*
 * Reports a "daily_roulette" mission submission to the credit server with the given amount,
 * ignoring param.
 */
using UnityEngine;
using Ixberex;


namespace Ixberex
{
    public class CreditWheelHandler
    {
        public void Handle(int amount, params object[] param)
        {
            CreditServerMgr.S.MissionSubmit("daily_roulette", amount, 0, 1);
        }
    }
}

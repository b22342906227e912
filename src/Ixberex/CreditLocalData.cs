/*
 * Saved root of the credit feature: holds the point balance, cash, login profile, daily counters
 * and the sub-records for achievements, tasks, wheel, withdrawals, sign-in and draws. Points live
 * as a BigInteger in m_PtCount with strPt as its string copy, and every setter rewrites both,
 * raises the point-update event and marks the data dirty. After a load, OnDataLoadFinish fills any
 * missing sub-record and attaches each one to CreditLocalInfoMgr's shared dirty recorder so their
 * changes are saved with this object.
 */
using Ixberex;
using UnityEngine;
using SydaTia.Game;
using System.Numerics;

namespace Ixberex
{
    public class CreditLocalData : IDataClass
    {
        internal static CreditLocalData data { get { return DataClassHandler<CreditLocalData>.data; } }
        //总pt余额
        public string strPt = "0";
        //cash余额
        public double cash;

        //玩家登录
        public string userId;
        public string nickname;
        public string deviceId;
        public string wechatId;

        //邀请码
        public string inviteCode;
        //头像
        public string headImgurl;

        //wx
        public string wechat_appid;
        public string wxnickname;

        //今日分享
        public bool isShared;
        //今日广告加bonus次数
        public int bonusCount;
        //掉落广告加倍次数
        public int dropBonusCount;
        //开箱超级连消加倍次数
        public int popBonusCount;
        //今日上次签到日期
        public string lastPlayDateStr;

        //成就系统
        public CreditAchieveData achievementData;

        #region 任务系统
        //任务系统
        public CreditDailyTaskData taskData;
        #endregion

        //幸运转盘
        public CreditWheelData wheelData;
        //提现数据
        public CreditWithdrawData withdrawData;
        //签到奖励
        public CreditSignData signData;
        //突破抽取奖励
        public CreditDrawData drawData;

        /// <summary>
        /// Working copy of the balance; strPt is the form it is rebuilt from on load.
        /// </summary>
        BigInteger m_PtCount;


        public CreditLocalData() : base()
        {
            SetDirtyRecorder(CreditLocalInfoMgr.dataDirtyRecorder);
        }

        public override void InitWithEmptyData()
        {
            Log.w("InitWithEmptyData");
            strPt = "0";
            achievementData = new CreditAchieveData();
            taskData = new CreditDailyTaskData();
            wheelData = new CreditWheelData();
            withdrawData = new CreditWithdrawData();
            signData = new CreditSignData();
            drawData = new CreditDrawData();

            // Runs last because it calls into drawData and taskData, which must already exist.
            ResetDailyParams();
        }

        public override void OnDataLoadFinish()
        {
            // The balance is rebuilt from the saved string before anything else uses it.
            m_PtCount = new BigInteger(strPt);
            if (achievementData == null)
            {
                achievementData = new CreditAchieveData();
            }
            if (taskData == null)
            {
                taskData = new CreditDailyTaskData();
            }
            if (wheelData == null)
            {
                wheelData = new CreditWheelData();
            }
            if (withdrawData == null)
            {
                withdrawData = new CreditWithdrawData();
            }
            if (signData == null)
            {
                signData = new CreditSignData();
            }
            if (drawData == null)
            {
                drawData = new CreditDrawData();
            }

            // Only achievement, task and withdraw data get InitAll here; wheel, sign and draw data
            // only get the recorder.
            achievementData.SetDirtyRecorder(CreditLocalInfoMgr.dataDirtyRecorder);
            achievementData.InitAll();

            taskData.SetDirtyRecorder(CreditLocalInfoMgr.dataDirtyRecorder);
            taskData.InitAll();

            wheelData.SetDirtyRecorder(CreditLocalInfoMgr.dataDirtyRecorder);

            withdrawData.SetDirtyRecorder(CreditLocalInfoMgr.dataDirtyRecorder);
            withdrawData.InitAll();

            signData.SetDirtyRecorder(CreditLocalInfoMgr.dataDirtyRecorder);

            drawData.SetDirtyRecorder(CreditLocalInfoMgr.dataDirtyRecorder);
        }

        public void ResetData()
        {
            InitWithEmptyData();       
        }

        public void AddPtCount(BigInteger count)
        {
            m_PtCount += count;
            //不可为负数
            if (m_PtCount < 0)
            {
                m_PtCount = 0;
            }
            strPt = m_PtCount.ToString();      
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditPtUpdate);
            SetDataDirty();
        }

        public void SetPtCount(BigInteger count)
        {
            // Same clamping as AddPtCount, but this replaces the balance instead of adding to it.
            m_PtCount = count;
            //不可为负数
            if (m_PtCount < 0)
            {
                m_PtCount = 0;
            }
            strPt = m_PtCount.ToString();
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditPtUpdate);
            SetDataDirty();
        }

        public BigInteger GetPts()
        {
            if(m_PtCount == null)
            {
                m_PtCount = new BigInteger(strPt);
            }
            return m_PtCount;
        }

        //重置每日参数
        public void ResetDailyParams()
        {
            isShared = false;
            // Only the per-day counters reset; balances and profile data are kept.
            popBonusCount = dropBonusCount = bonusCount = 0;
            drawData.ResetDaily();
            taskData.ResetTask();
            SetDataDirty();
        }

        #region 广告双倍系统
        public void DoShareBonus()
        {
            // The share flag is set once per day; repeat calls change nothing and mark nothing
            // dirty.
            if (!isShared)
            {
                isShared = true;
                SetDataDirty();
            }
        }

        /// <summary>
        /// Each call adds one to today's ad-bonus count; nothing here caps it, and ResetDailyParams
        /// sets it back to 0.
        /// </summary>
        public void DoAdBonus()
        {
            bonusCount++;
            SetDataDirty();
        }

        public void DoDropBonus()
        {
            dropBonusCount++;
            SetDataDirty();
        }
        public void DoPopBonus()
        {
            popBonusCount++;
            SetDataDirty();
        }
        #endregion


        #region 登录消息
        /// <summary>
        /// Overwrites the local profile and balance with the server's copy; withdrawData must
        /// already exist, which OnDataLoadFinish or InitWithEmptyData ensures.
        /// </summary>
        public void UpdateNetData(CreditHttpPortData.UserData netData)
        {
            userId = netData.id;
            Log.e(userId);
            nickname = netData.name;
            withdrawData.hasWithdraw = netData.has_withdrawn;
            inviteCode = netData.invitation_code;

            headImgurl = netData.avatar;
            wechatId = netData.wechat_openid;
            m_PtCount = new BigInteger(netData.coin);
            strPt = m_PtCount.ToString();
            cash = netData.cash;

            // A login reply flagged as a new account triggers the "initial_coin" mission submit.
            if (netData.is_new)
            {
                TSingleton<CreditServerMgr>.S.MissionSubmit("initial_coin",0,0,1);
            }
            TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditPtUpdate);
            SetDataDirty();
        }
        #endregion
    }
}

/*
 * Guide step that shows a guide line and waits for an AddWord event whose first argument matches
 * m_Params. OnStart sends ShowGuideLine with true and the parameter, then registers for AddWord.
 * The matching event hides the line, unregisters and finishes the step. A forced clean hides and
 * unregisters the same way without finishing.
 */
using System;
using UnityEngine;
using Ixberex;
using DG.Tweening;

namespace SydaTia.Game
{
    public class ShowGuideLineCommand : AbstractGuideCommand
    {
        bool m_NeedClose = true;
        string m_Params;
        public override void SetParam(object[] pv)
        {
            if (pv.Length == 0)
            {
                Log.w("ShowGuideLineCommand Init With Invalid Param.");
                return;
            }
            try
            {
                // Both fields are read from the same first parameter.
                m_NeedClose = Helper.String2Bool(pv[0].ToString());
                if (pv.Length != 0)
                {
                    m_Params = pv[0].ToString();
                }
            }
            catch (Exception e)
            {
                Log.e(e);
            }
        }

        protected override void OnStart()
        {
            TSingleton<EventSystem>.S.Send(EventID.ShowGuideLine, new object[2] { true, m_Params });
            TSingleton<EventSystem>.S.Register<EventID>(EventID.AddWord, OnFinishStep);
        }

        protected override void OnFinish(bool forceClean)
        {
            // A step cleaned before its word came still shows the line and listens for AddWord.
            if (forceClean)
            {
                TSingleton<EventSystem>.S.Send(EventID.ShowGuideLine, new object[1] { false });
                TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.AddWord, OnFinishStep);
            }
        }

        void OnFinishStep(int key, params object[] para)
        {
            // The match compares strings: an AddWord whose first argument's text equals m_Params
            // finishes the step, while any other is ignored and the handler stays registered.
            if (para != null && para.Length != 0 && para[0].ToString() == m_Params)
            {
                TSingleton<EventSystem>.S.Send(EventID.ShowGuideLine, new object[1] { false });
                TSingleton<EventSystem>.S.UnRegister<EventID>(EventID.AddWord, OnFinishStep);
                FinishStep();
            }
        }
    }
}

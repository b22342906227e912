/*
 * Guide step that shows a floating message, looked up in a language table by the key given as its
 * first parameter, and then finishes at once.
 */
using Ixberex;
using System;
using UnityEngine;
namespace SydaTia.Game
{
    public class FloatWordsCommand : AbstractGuideCommand
    {
        private string m_Word;

        public override void SetParam(object[] pv)
        {
            // An empty array only logs a warning and leaves m_Word unset.
            if (pv.Length == 0)
            {
                Log.w("Init With Invalid Param.");
                return;
            }
            try
            {
                m_Word = pv[0].ToString();
            }
            catch (Exception e)
            {
                Log.e(e);
            }
        }

        protected override void OnStart()
        {
            TSingleton<FloatMessage>.S.ShowMsg(TDCreditLanguageTable.Get(m_Word));
            FinishStep();
        }
    }
}

/*
 * Guide step whose parameter, start and finish hooks are all empty; none of its own hooks calls
 * FinishStep.
 */
using Ixberex;
using UnityEngine;
namespace SydaTia.Game
{
    public class FasterBoxCommand : AbstractGuideCommand
    {
        public override void SetParam(object[] pv)
        {
        }

        protected override void OnStart()
        {

        }

        protected override void OnFinish(bool forceClean)
        {

        }
    }
}

/*
 * Holds shared constant names; BUZZ_STATE names the vibration state, documented as an int.
 */
using UnityEngine;

namespace Ixberex
{
    public class EngineDefine
    {
        /// <summary>
        /// 震动状态(int)
        /// </summary>
        public const string BUZZ_STATE = "BuzzState";
    }
}

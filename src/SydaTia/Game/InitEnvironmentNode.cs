/*
 * Startup step that initialises ResMgr and AppConfig, seeds RandomHelper from the current clock
 * ticks, and finishes within OnBegin.
 */
using System;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class InitEnvironmentNode : ExecuteNode
    {
        public override void OnBegin()
        {
            Ixberex.Log.i("ExecuteNode:" + GetType().Name);
            TMonoSingleton<ResMgr>.S.InitResMgr();
            AppConfig.S.InitAppConfig();
            RandomHelper.seed = (int)DateTime.Now.Ticks;

            isFinish = true;
        }
    }

}

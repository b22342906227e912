/*
 * Startup step that loads ad data, adds the UI data, input, common resource and guide modules to
 * GameMgr, then initialises ColorModule, SignSystem and SecurityMgr, and finishes within OnBegin.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class InitModuleNode : ExecuteNode
    {
        public override void OnBegin()
        {
            Ixberex.Log.i("ExecuteNode:" + GetType().Name);
            TSingleton<AdsMgr>.S.InitAllAdData();

            GameMgr.S.AddCom<UIDataModule>();
            GameMgr.S.AddCom<InputModule>();
            GameMgr.S.AddCom<CommonResModule>();
            GameMgr.S.AddCom<GuideModule>();
            TSingleton<ColorModule>.S.Init();

            TSingleton<SignSystem>.S.InitSignSystem();
            TSingleton<SecurityMgr>.S.DoSecurityChecker();
            isFinish = true;
        }
    }

}

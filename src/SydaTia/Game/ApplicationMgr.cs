/*
 * Overrides the application manager's setup hooks. It fixes the frame rate and keeps the screen
 * awake, configures DOTween and the SDK, and starts the game with a splash ad, initialising the
 * game manager only once platform login calls back.
 */
using DG.Tweening;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    [TMonoSingleton("[App]/ApplicationMgr")]
    public class ApplicationMgr : AbstractApplicationMgr<ApplicationMgr>
    {
        protected override void InitThirdLibConfig()
        {
            Application.targetFrameRate = 60;
            // Unity ignores targetFrameRate while vSync is on, so vSync is turned off for the 60
            // fps cap to apply.
            QualitySettings.vSyncCount = 0;

            DOTween.Init(recycleAllByDefault: false, useSafeMode: true, logBehaviour: LogBehaviour.ErrorsOnly);
            DOTween.defaultEaseType = Ease.Linear;
            
            SDKMgr.S.Init();
        }

        protected override void InitAppEnvironment()
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }

        protected override void StartGame()
        {
            AdsMgr.S.ShowSplashAD("");
            PlatformLoginMgr.S.InitPlatformLogin(() =>
            {
                GameMgr.S.InitGameMgr();
            });
        }
    }
}

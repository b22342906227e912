/*
 * On awake it starts a coroutine on the actor that checks Escape, which is Android's back key,
 * once per frame and passes each press to UIMgr.
 */
using System.Collections;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// Module-输入: 每帧检查返回键(Android的back键), 交给UIMgr从最上层面板往下处理.
    /// </summary>
    public class InputModule : AbstractModule
    {
        protected override void OnComAwake()
        {
            actor.StartCoroutine(CheckBackKey());
        }

        private IEnumerator CheckBackKey()
        {
            while (true)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    TMonoSingleton<UIMgr>.S.OnBackKeyDown();
                }
                // Each pass waits one frame, so the endless loop does not freeze the game.
                yield return null;
            }
        }
    }
}

/*
 * When the module awakes, it adds the default button sound to the shared ResHolder and then loads
 * through that holder's loader synchronously.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    /// <summary>
    /// Module-公用资源
    /// </summary>
    public class CommonResModule : AbstractModule
    {
        protected override void OnComAwake()
        {
            HoldCommonAudio();

            // Comes after HoldCommonAudio, so the sound is already added when the load runs.
            TSingleton<ResHolder>.S.loader.LoadSync();
        }

        /// <summary>
        /// 持有默认的音效资源
        /// </summary>
        private void HoldCommonAudio()
        {
            TSingleton<ResHolder>.S.AddRes(TDCreditConstTable.GetKeyStr("SOUND_DEFAULT_BUTTON"));
        }
    }
}

/*
 * Shows a one-line message over a mask panel and closes on its back button; the text comes from
 * the first open argument.
 */
using UnityEngine;
using Ixberex;
using UnityEngine.UI;

namespace Ixberex
{
    /// <summary>
    ///
    /// CreditCommonPopPanel（普适性表演窗口）
    /// 普适性表演窗口
    /// 如果需要什么文字和图片的表演，可以在被创建的时候决定
    ///  弹出层级的变动 遮罩层 模糊层
    /// </summary>
    public class CreditCommonPopPanel : AbstractPanel
    {
        [SerializeField]
        Text m_TxtWarning;
        [SerializeField]
        Button m_BtnBack;


        protected override void OnUIInit()
        {
            m_BtnBack.onClick.AddListener(OnClickBack);
        }

        protected override void OnPanelOpen(params object[] args)
        {
            this.OpenDependPanel<EngineUI>(Ixberex.EngineUI.MaskPanel);
            TSingleton<EventSystem>.S.Send(SDKEventID.OnMixViewViewClicked);
            if (args != null && args.Length > 0)
            {
                // An argument whose string form is empty is shown as the literal text "null"; with
                // no arguments the previous text stays.
                m_TxtWarning.text = string.IsNullOrEmpty(args[0].ToString())?"null":args[0].ToString();
            }
        }

        void OnClickBack()
        {
            CloseSelfPanel();
        }
    }
}

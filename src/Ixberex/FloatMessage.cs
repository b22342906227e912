/*
 * Routes a text message to a floating-message panel. If UIMgr already finds the panel, the text
 * goes straight to its ShowMsg. Otherwise the panel is opened and the text is shown from the open
 * callback. ShowLightMsg does the same with the LightMessagePanel id.
 */
namespace Ixberex
{
	/**
	 *	FloatMessage
	 *	\brief 飘字公告提示
	 */
	public class FloatMessage : TSingleton<FloatMessage>
	{
		public void ShowMsg(string msg) {
			FloatMessagePanel floatPanel = TMonoSingleton<UIMgr>.S.FindPanel(EngineUI.FloatMessagePanel) as FloatMessagePanel;
			if(floatPanel != null) {
				floatPanel.ShowMsg (msg);
			} else {
				TMonoSingleton<UIMgr>.S.OpenPanel(EngineUI.FloatMessagePanel, (panel) => {
					(panel as FloatMessagePanel).ShowMsg (msg);
				});
			}
		}

		public void ShowLightMsg(string msg) {
			FloatMessagePanel lightPanel = TMonoSingleton<UIMgr>.S.FindPanel(EngineUI.LightMessagePanel) as FloatMessagePanel;
			if(lightPanel != null) {
				lightPanel.ShowMsg (msg);
			} else {
				TMonoSingleton<UIMgr>.S.OpenPanel(EngineUI.LightMessagePanel, (panel) => {
					(panel as FloatMessagePanel).ShowMsg (msg);
				});
			}
		}
	}
}

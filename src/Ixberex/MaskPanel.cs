namespace Ixberex
{
	/**
	 * 屏蔽UI
	 * \brief 屏蔽UI区域
	 */
	public class MaskPanel : AbstractPanel
	{

	}
}

/*
 * Holds the text of one floating message as a plain get/set property.
 */
namespace Ixberex
{
	/**
	 *	飘字消息
	 */
	public class FloatMsg 
	{
		private string m_Message      ;
		/// <summary>
		/// 消息内容
		/// </summary>
		public string message {
			get { return m_Message; }
			set { m_Message = value; }
		} 
	}
}

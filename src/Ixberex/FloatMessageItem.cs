/*
 * Shows one floating message's text on the serialized Text; a null message leaves the current text
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	/**
	 *	飘字单条显示
	 */
	public class FloatMessageItem : MonoBehaviour
	{
		[SerializeField] 
		private Text m_Text;

		/**
		 *	设置飘字
		 */
		public void SetFloatMsg(FloatMsg msg) {
			if (msg == null) {
				return;
			}
			m_Text.text = msg.message;
		}
	}
}

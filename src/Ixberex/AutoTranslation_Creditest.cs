/*
 * Sets this object's Text to the credit language table's format of m_Key and m_Value, fetching the
 * Text lazily and logging when it is absent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	public class AutoTranslation_Creditest : AutoTranslation
	{
		public override void Translate()
		{
			if (m_Text == null)
			{
				m_Text = GetComponent<Text>();
			}
			if (m_Text == null)
			{
				Log.e("Not Find Text Componment On:" + gameObject.name);
				return;
			}
			m_Text.text = SydaTia.Game.TDCreditLanguageTable.GetFormat(m_Key, m_Value);
        }
	}
}

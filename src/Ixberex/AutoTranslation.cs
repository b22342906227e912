using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	/// <summary>
	/// 自动翻译
	/// Sets its Text from the language table by m_Key (formatted with m_Value) when it starts;
	/// subclasses choose the table.
	/// </summary>
	public abstract class AutoTranslation : MonoBehaviour
	{
		[SerializeField]
		protected Text      m_Text;
		[SerializeField]
		protected string    m_Key;
		protected object[]  m_Value;

		public abstract void Translate();

		private void Start()
		{
			Translate();
		}
	}
}

// Stand-in for Unity: a UI text input (the host types through ScreenView.Type).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		[Serializable]
		public class OnChangeEvent : UnityEvent<string>
		{
		}

		[Serializable]
		public class SubmitEvent : UnityEvent<string>
		{
		}

		[SerializeField] private string m_Text = string.Empty;
		[SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
		[SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();

		// Setting a new text fires onValueChanged.
		public string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? string.Empty;
				if (m_Text == value)
				{
					return;
				}
				m_Text = value;
				m_OnValueChanged.Invoke(m_Text);
			}
		}

		// What a user's typing does: the new text, then the end of the edit; false when the field takes no input.
		internal bool Type(string value)
		{
			if (!IsTappable())
			{
				return false;
			}
			text = value;
			m_OnEndEdit.Invoke(m_Text);
			return true;
		}
	}
}

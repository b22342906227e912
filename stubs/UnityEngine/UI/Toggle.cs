// Stand-in for Unity: a UI toggle; setting isOn to a new value fires onValueChanged, a tap flips it.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged = new ToggleEvent();

		[SerializeField] private bool m_IsOn;
		[SerializeField] private ToggleGroup m_Group;

		public bool isOn
		{
			get { return m_IsOn; }
			set { Set(value); }
		}

		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				m_Group = value;
				if (m_IsOn && m_Group != null)
				{
					m_Group.TurnOffOthers(this);
				}
			}
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			if (IsTappable())
			{
				isOn = !isOn;
			}
		}

		private void Set(bool value)
		{
			if (m_IsOn == value)
			{
				return;
			}
			// In a group that does not allow switching off, the one toggle that is on stays on.
			if (!value && m_Group != null && !m_Group.allowSwitchOff && !m_Group.AnyOtherOn(this))
			{
				return;
			}
			m_IsOn = value;
			if (value && m_Group != null)
			{
				m_Group.TurnOffOthers(this);
			}
			onValueChanged.Invoke(value);
		}
	}
}

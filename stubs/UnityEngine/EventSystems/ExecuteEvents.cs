// Stand-in for Unity: sends an event to the handler components of a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, d) => h.OnPointerDown((PointerEventData)d);
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, d) => h.OnPointerUp((PointerEventData)d);
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, d) => h.OnPointerClick((PointerEventData)d);
		public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, d) => h.OnBeginDrag((PointerEventData)d);
		public static EventFunction<IDragHandler> dragHandler { get; } = (h, d) => h.OnDrag((PointerEventData)d);
		public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, d) => h.OnEndDrag((PointerEventData)d);

		// Calls functor on every active and enabled component of target that implements T; a handler's
		// exception is logged, as Unity does. True when some component handled it.
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			List<T> handlers = new List<T>();
			if (target != null && target.activeInHierarchy)
			{
				foreach (Component component in target.GetComponents<Component>())
				{
					Behaviour behaviour = component as Behaviour;
					if (component is T && (behaviour == null || behaviour.enabled))
					{
						handlers.Add((T)(object)component);
					}
				}
			}
			foreach (T handler in handlers)
			{
				try
				{
					functor(handler, eventData);
				}
				catch (Exception e)
				{
					Debug.LogError(e);
				}
			}
			return handlers.Count > 0;
		}
	}
}

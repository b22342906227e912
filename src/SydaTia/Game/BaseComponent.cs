/*
 * Base for entity components: InitComponent stores the owning EntityBase, and the Start, Tick,
 * OnDestroy and OnDrawGizmos hooks are empty for subclasses to override.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public class BaseComponent
	{
		protected EntityBase m_Owner;

		public virtual void InitComponent(EntityBase owner)
		{
			m_Owner = owner;
		}

		public virtual void Start()
		{
		}

		public virtual void Tick(float deltaTime)
		{
		}
		
		public virtual void OnDestroy()
		{
		}

		public virtual void OnDrawGizmos()
		{
		}
	}
}

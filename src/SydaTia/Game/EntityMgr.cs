/*
 * Keeps the live entities in registration order, assigns each a sequential EntityID, ticks them
 * all each call, and disposes an entity on unregistration.
 */
using Ixberex;
using System.Collections.Generic;

namespace SydaTia.Game
{
	public class EntityMgr : TSingleton<EntityMgr>
	{
		private List<EntityBase> _entities = new List<EntityBase>();
		private int _nCounter;

		public void RegisterEntity(EntityBase entity)
		{
			// IDs start at 0 and are not reused after removal.
			entity.EntityID = _nCounter++;
			_entities.Add(entity);
		}

		public void UnRegisterEntity(EntityBase entity)
		{
			_entities.Remove(entity);

			entity.Dispose();
		}

		public void Tick(float fDeltaTime)
		{
			for (int i = 0; i < _entities.Count; ++i)
			{
				_entities[i].Tick(fDeltaTime);
			}
		}
	}
}

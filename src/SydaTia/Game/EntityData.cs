/*
 * Base for entity data classes, keeping the owning EntityBase passed to the constructor.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class EntityData
    {
        protected EntityBase m_Owner;

        public EntityData(EntityBase owner)
        {
            m_Owner = owner;
        }
    }
}

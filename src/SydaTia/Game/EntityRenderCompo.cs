/*
 * Entity component that keeps the ResLoader given at construction; its OnDestroy override does
 * nothing.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class EntityRenderCompo : BaseComponent
    {
        protected ResLoader m_Loader;

        public EntityRenderCompo(ResLoader loader)
        {
            m_Loader = loader;
        }

        public override void OnDestroy()
        {
        }
    }
}

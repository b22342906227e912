/*
 * Entity component that owns a finite-state machine bound to its EntityBase; InitComponent builds
 * the machine and its state factory after storing the owner, and Tick advances it.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class EntityFSMCompo : BaseComponent
    {
        protected FSMStateMachine<EntityBase> m_FSMEntity;

        public FSMStateMachine<EntityBase> fsmMachine
        {
            get { return m_FSMEntity; }
        }

        public override void InitComponent(EntityBase owner)
        {
            base.InitComponent(owner);
            
            m_FSMEntity = new FSMStateMachine<EntityBase>(m_Owner);
            m_FSMEntity.stateFactory = new FSMStateFactory<EntityBase>(false);
        }

        public override void Tick(float deltaTime)
        {
	        // Tick before InitComponent does nothing, because the machine is still null.
	        if (m_FSMEntity != null)
	        {
		        m_FSMEntity.UpdateState(deltaTime);
	        }
        }
    }
}

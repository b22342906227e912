/*
 * Base for panel sub-controllers: OnInit stores the owning panel for subclasses, while OnOpen and
 * OnClose are empty hooks to override.
 */
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
    public class UIBaseCtrller : MonoBehaviour
    {
        protected AbstractPanel m_HoldingPanel;

        public virtual void OnInit(AbstractPanel panel)
        {
            m_HoldingPanel = panel;
        }

        public virtual void OnOpen(params object[] args)
        {
        }

        public virtual void OnClose()
        {
        }
    }
}

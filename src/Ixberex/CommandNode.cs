/*
 * A node in a singly linked chain of commands. A subclass overrides Start to begin its work and
 * calls FinishCommand when done. That call invokes the one registered listener with this node, and
 * nextCommand can be read from the node.
 */
using UnityEngine;
using SydaTia.Game;
using Ixberex;

namespace Ixberex
{
    /// <summary>
    /// 执行序列命令，以便处理一些异步调用指令，如网络请求。
    /// 主要用于一段命令执行结束后，再触发下一段。
    /// </summary>
    public class CommandNode
    {
        public delegate void CommandNodeEvent(CommandNode command);

        private CommandNodeEvent m_OnCommandComplete;//定义事件对象

        private CommandNode m_NextCommand;
        public CommandNode nextCommand { get => m_NextCommand; set => m_NextCommand = value; }

        /// <summary>
        /// Replaces any earlier listener rather than adding to it.
        /// </summary>
        public void SetCommandNodeEventListener(CommandNodeEvent c)
        {
            m_OnCommandComplete = c;
        }

        public virtual void Start()
        {
        
        }

        protected virtual void FinishCommand()
        {
            if (null != m_OnCommandComplete)
            {
                m_OnCommandComplete(this);
            }
        }
    }
}

/*
 * Runs its nodes one after another in a coroutine on the actor. Each node gets OnBegin once, then
 * one OnExecute per frame until it reports finished.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ixberex
{
	/// <summary>
	/// 启动流程: 节点按添加顺序逐个执行, 全部完成后isFinish为true.
	/// </summary>
	public abstract class AbstractStartProcess : AbstractModule
	{
		private List<ExecuteNode> m_Nodes = new List<ExecuteNode>();
		private bool m_IsFinish;

		public bool isFinish
		{
			get { return m_IsFinish; }
		}

		protected override void OnComAwake()
		{
			// Append belongs inside InitExecuteContainer. The coroutine walks m_Nodes with
			// foreach, and adding to the list while it runs makes the enumerator throw.
			InitExecuteContainer();
			actor.StartCoroutine(ExecuteNodes());
		}

		protected virtual void InitExecuteContainer()
		{
		}

		protected void Append(ExecuteNode node)
		{
			m_Nodes.Add(node);
		}

		private IEnumerator ExecuteNodes()
		{
			foreach (ExecuteNode node in m_Nodes)
			{
				node.OnBegin();
				while (!node.isFinish)
				{
					node.OnExecute();
					// A node that finishes during an OnExecute call moves straight on to the next
					// node, with no frame spent waiting.
					if (!node.isFinish)
					{
						yield return null;
					}
				}
			}

			// With no nodes, this is reached during StartCoroutine's first step, before OnComAwake
			// returns.
			m_IsFinish = true;
		}
	}
}

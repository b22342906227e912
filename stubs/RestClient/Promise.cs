// Stand-in for RSG promises (C-Sharp-Promise, bundled with Proyecto26 RestClient): a promise settles once;
// Then and Catch run their handlers when it settles (at once if it already has) and return a promise of
// that handler's own outcome: resolved when it returns, rejected with what it throws, and a rejection
// with no handler for it passes on.
using System;
using System.Collections.Generic;

namespace RSG
{
	public interface IPromise
	{
		IPromise Catch(Action<Exception> onRejected);
	}

	public interface IPromise<PromisedT>
	{
		IPromise Then(Action<PromisedT> onResolved, Action<Exception> onRejected);
	}

	public abstract class PromiseBase
	{
		private List<Action> m_Waiting = new List<Action>();

		protected bool isResolved { get; private set; }

		protected Exception rejection { get; private set; }

		protected void Settle(Exception ex)
		{
			if (m_Waiting == null)
			{
				throw new InvalidOperationException("The promise is already settled.");
			}
			rejection = ex;
			isResolved = ex == null;
			List<Action> waiting = m_Waiting;
			m_Waiting = null;
			foreach (Action a in waiting)
			{
				a();
			}
		}

		// Runs `handle` once settled; the returned promise resolves when it returns and rejects if it throws.
		protected Promise Chain(Action handle, Func<bool> handles)
		{
			Promise next = new Promise();
			Action run = () =>
			{
				if (!isResolved && !handles())
				{
					next.Reject(rejection);
					return;
				}
				try
				{
					handle();
				}
				catch (Exception e)
				{
					next.Reject(e);
					return;
				}
				next.Resolve();
			};
			if (m_Waiting == null)
			{
				run();
			}
			else
			{
				m_Waiting.Add(run);
			}
			return next;
		}
	}

	public class Promise : PromiseBase, IPromise
	{
		public void Resolve()
		{
			Settle(null);
		}

		public void Reject(Exception ex)
		{
			Settle(ex);
		}

		public IPromise Catch(Action<Exception> onRejected)
		{
			return Chain(() =>
			{
				if (!isResolved)
				{
					onRejected(rejection);
				}
			}, () => onRejected != null);
		}
	}

	public class Promise<PromisedT> : PromiseBase, IPromise<PromisedT>
	{
		private PromisedT m_Value;

		public void Resolve(PromisedT value)
		{
			m_Value = value;
			Settle(null);
		}

		public void Reject(Exception ex)
		{
			Settle(ex);
		}

		public IPromise Then(Action<PromisedT> onResolved, Action<Exception> onRejected)
		{
			return Chain(() =>
			{
				if (isResolved)
				{
					onResolved?.Invoke(m_Value);
				}
				else
				{
					onRejected(rejection);
				}
			}, () => onRejected != null);
		}
	}
}

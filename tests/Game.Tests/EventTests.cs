/*
 * Checks that EventSystem delivers to a listener registered by CreditEventID whether the event is
 * sent by enum or by int, skips other ids, stops after UnRegister and passes arguments exactly as
 * sent.
 */
using System.Collections.Generic;
using Ixberex;
using SydaTia.Game;
using Xunit;

namespace Game.Tests
{
	public class EventTests
	{
		[Fact]
		public void EventSentByEnumOrByIntReachesTheEnumListener()
		{
			var keys = new List<int>();
			var args = new List<object[]>();
			OnEvent handler = (key, param) =>
			{
				keys.Add(key);
				args.Add(param);
			};

			TSingleton<EventSystem>.S.Register(CreditEventID.OnCreditGetPropClosed, handler);
			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditGetPropClosed, "coin", 2);
			TSingleton<EventSystem>.S.Send((int)CreditEventID.OnCreditGetPropClosed);
			TSingleton<EventSystem>.S.Send(EventID.OnDrawComplete);
			TSingleton<EventSystem>.S.UnRegister(CreditEventID.OnCreditGetPropClosed, handler);
			TSingleton<EventSystem>.S.Send(CreditEventID.OnCreditGetPropClosed);

			// Only the two sends before UnRegister arrive; the int send has no arguments, so its
			// array is empty.
			Assert.Equal(new[] { (int)CreditEventID.OnCreditGetPropClosed, (int)CreditEventID.OnCreditGetPropClosed }, keys);
			Assert.Equal(new object[] { "coin", 2 }, args[0]);
			Assert.Empty(args[1]);
		}
	}
}

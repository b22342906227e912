// Stand-in for Proyecto26 RestClient: the options of one request.
using System.Collections.Generic;

namespace Proyecto26
{
	public class RequestHelper
	{
		public string Uri { get; set; }

		public string Method { get; set; }

		// Sent as the URL's query, each value URL-escaped.
		public Dictionary<string, string> Params { get; set; }

		public Dictionary<string, string> Headers { get; set; }

		public string BodyString { get; set; }

		public string ContentType { get; set; }

		// Seconds; null waits as long as it takes.
		public int? Timeout { get; set; }

		// Further tries after a failed one, each RetrySecondsDelay seconds later.
		public int Retries { get; set; }

		public float RetrySecondsDelay { get; set; }
	}
}

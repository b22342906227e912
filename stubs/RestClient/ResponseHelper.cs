// Stand-in for Proyecto26 RestClient: the answer to a request.
namespace Proyecto26
{
	public class ResponseHelper
	{
		public long StatusCode { get; internal set; }

		public string Text { get; internal set; }

		// Null for a successful answer (a failed one rejects the request's promise instead).
		public string Error { get; internal set; }
	}
}

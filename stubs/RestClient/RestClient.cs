// Stand-in for Proyecto26 RestClient: sends the request with System.Net.Http off the game thread and settles
// its promise on the game thread (UnityEngine.EngineLoop.Post): resolved with a 2xx answer, else, after the
// retries, rejected with an exception whose message says what failed ("HTTP/1.1 404 Not Found",
// "Request timeout", or the transport error).
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RSG;
using UnityEngine;

namespace Proyecto26
{
	public static class RestClient
	{
		private static readonly HttpClient s_Client = new HttpClient { Timeout = System.Threading.Timeout.InfiniteTimeSpan };

		public static IPromise<ResponseHelper> Request(RequestHelper options)
		{
			Promise<ResponseHelper> promise = new Promise<ResponseHelper>();
			Task.Run(async () =>
			{
				ResponseHelper response = null;
				Exception error = null;
				try
				{
					response = await Send(options);
				}
				catch (Exception e)
				{
					error = e;
				}
				EngineLoop.Post(() =>
				{
					if (error == null)
					{
						promise.Resolve(response);
					}
					else
					{
						promise.Reject(error);
					}
				});
			});
			return promise;
		}

		private static async Task<ResponseHelper> Send(RequestHelper options)
		{
			string url = options.Uri;
			if (options.Params != null && options.Params.Count > 0)
			{
				url += (url.Contains("?") ? "&" : "?") + string.Join("&", options.Params.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value ?? "")));
			}
			for (int attempt = 0; ; attempt++)
			{
				string error;
				using (CancellationTokenSource cts = new CancellationTokenSource())
				{
					if (options.Timeout.HasValue && options.Timeout.Value > 0)
					{
						cts.CancelAfter(TimeSpan.FromSeconds(options.Timeout.Value));
					}
					try
					{
						using (HttpRequestMessage message = Message(options, url))
						using (HttpResponseMessage answer = await s_Client.SendAsync(message, cts.Token))
						{
							string text = await answer.Content.ReadAsStringAsync(cts.Token);
							if (answer.IsSuccessStatusCode)
							{
								return new ResponseHelper { StatusCode = (long)answer.StatusCode, Text = text };
							}
							error = string.Format("HTTP/1.1 {0} {1}", (int)answer.StatusCode, answer.ReasonPhrase);
						}
					}
					catch (OperationCanceledException) when (cts.IsCancellationRequested)
					{
						error = "Request timeout";
					}
					catch (Exception e)
					{
						error = e.Message;
					}
				}
				if (attempt >= options.Retries)
				{
					throw new Exception(error);
				}
				await Task.Delay(TimeSpan.FromSeconds(options.RetrySecondsDelay));
			}
		}

		private static HttpRequestMessage Message(RequestHelper options, string url)
		{
			HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(options.Method ?? "GET"), url);
			if (options.BodyString != null)
			{
				message.Content = new StringContent(options.BodyString, Encoding.UTF8, options.ContentType ?? "application/json");
			}
			if (options.Headers != null)
			{
				foreach (var header in options.Headers)
				{
					// A content header (Content-Encoding) goes with the body; a request without one has no place for it.
					if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
					{
						message.Content.Headers.Remove(header.Key);
						message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
				}
			}
			return message;
		}
	}
}

// Stand-in for the Unity engine's WWW (UnityEngine): an HTTP request over HttpClient, started at construction; POST when there is postData.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		/// <summary>
		/// Requests that run over 30 seconds end here with the timeout's message as the error;
		/// Unity's WWW sets no timeout of its own.
		/// </summary>
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (30) };
		internal Task task;
		string m_text = "";
		string m_error;
		Dictionary<string, string> m_headers = new Dictionary<string, string> ();

		public WWW (string url) : this (url, null, null) {}

		public WWW (string url, byte[] postData, Dictionary<string, string> headers)
		{
			task = Send (url, postData, headers);
			EngineHost.requests.Add (this);
		}

		async Task Send (string url, byte[] postData, Dictionary<string, string> headers)
		{
			try {
				HttpRequestMessage req = new HttpRequestMessage (postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null) {
					req.Content = new ByteArrayContent (postData);
					req.Content.Headers.TryAddWithoutValidation ("Content-Type", "application/x-www-form-urlencoded");
				}
				if (headers != null)
					foreach (KeyValuePair<string, string> h in headers) {
						if (req.Content != null && h.Key.Equals ("Content-Type", StringComparison.OrdinalIgnoreCase)) {
							req.Content.Headers.Remove ("Content-Type");
							req.Content.Headers.TryAddWithoutValidation ("Content-Type", h.Value);
						} else if (!req.Headers.TryAddWithoutValidation (h.Key, h.Value) && req.Content != null) {
							req.Content.Headers.TryAddWithoutValidation (h.Key, h.Value);
						}
					}
				HttpResponseMessage res = await client.SendAsync (req);
				m_text = await res.Content.ReadAsStringAsync ();
				m_headers["STATUS"] = "HTTP/" + res.Version + " " + (int)res.StatusCode + " " + res.ReasonPhrase;
				foreach (var h in res.Headers) m_headers[h.Key] = string.Join (", ", h.Value);
				foreach (var h in res.Content.Headers) m_headers[h.Key] = string.Join (", ", h.Value);
				if (!res.IsSuccessStatusCode) m_error = (int)res.StatusCode + " " + res.ReasonPhrase;
			} catch (Exception e) {
				m_error = e.Message;
			}
		}

		public bool isDone { get { return task.IsCompleted; } }

		public string text { get { return isDone ? m_text : ""; } }

		public string error { get { return isDone ? m_error : null; } }

		public Dictionary<string, string> responseHeaders { get { return m_headers; } }
	}
}

// Stand-in for Unity's WWW, WWWForm and AssetBundle: real HTTP through HttpClient, started on a background task at
// construction (GET, or POST when post data is given). isDone turns true when the answer (or the failure) is in, so a
// coroutine may `yield return www`. Setting: WWW.ServerOverride (env UNITY_SERVER_URL, e.g. http://127.0.0.1:5000)
// replaces the scheme, host and port of every URL, keeping path and query. No asset bundles exist: assetBundle is null.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public partial class WWW : IDisposable
	{
		public static string ServerOverride = Environment.GetEnvironmentVariable("UNITY_SERVER_URL");
		static readonly HttpClient client = new HttpClient();

		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		string err;
		byte[] body = new byte[0];

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			Task.Run(() => Fetch(url, postData, headers));
		}

		public bool isDone { get { return done; } }
		/// <summary>Null on success; the failure or the non-2xx status ("404 Not Found") otherwise.</summary>
		public string error { get { return done ? err : null; } }
		public byte[] bytes { get { return done ? body : new byte[0]; } }
		public string text { get { return done ? Encoding.UTF8.GetString(body) : ""; } }
		public AssetBundle assetBundle { get { return null; } }

		public void Dispose() { cancel.Cancel(); }

		public static string MapUrl(string url)
		{
			if (string.IsNullOrEmpty(ServerOverride)) return url;
			Uri u = new Uri(url), s = new Uri(ServerOverride);
			return new UriBuilder(u) { Scheme = s.Scheme, Host = s.Host, Port = s.Port }.Uri.ToString();
		}

		async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, MapUrl(url));
				if (postData != null) req.Content = new ByteArrayContent(postData);
				if (headers != null)
					foreach (var h in headers)
						if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
						{
							req.Content.Headers.Remove(h.Key);
							req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
				using (HttpResponseMessage res = await client.SendAsync(req, cancel.Token))
				{
					body = await res.Content.ReadAsByteArrayAsync(cancel.Token);
					if (!res.IsSuccessStatusCode) err = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				err = e.Message;
				body = new byte[0];
			}
			done = true;
		}
	}

	public partial class WWWForm
	{
		readonly StringBuilder form = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (form.Length > 0) form.Append('&');
			form.Append(WebUtility.UrlEncode(fieldName)).Append('=').Append(WebUtility.UrlEncode(value ?? ""));
		}
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

		/// <summary>The url-encoded form body.</summary>
		public byte[] data { get { return Encoding.UTF8.GetBytes(form.ToString()); } }
		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
	}

	public partial class AssetBundle : Object { }
}

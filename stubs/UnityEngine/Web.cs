// Stand-in for Unity's UnityEngine.WWW and WWWForm (engine not available here): file://, jar:file://A!/B (file A/B) and plain paths read from disk at once; http(s) through HttpClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { _fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		internal HttpContent Content() { return new FormUrlEncodedContent(_fields); }
	}

	/// <summary>Done when the file is read or the request is answered; text is empty when nothing came.</summary>
	public sealed class WWW
	{
		static readonly HttpClient _client = new HttpClient();
		/// <summary>The http requests sent and not yet answered, for Engine.FinishRequests.</summary>
		internal static readonly List<Task> _pending = new List<Task>();
		readonly Task<byte[]> _task;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			if (url.StartsWith("http://") || url.StartsWith("https://"))
			{
				_task = Request(form == null ? _client.GetAsync(url) : _client.PostAsync(url, form.Content()));
				_pending.RemoveAll(t => t.IsCompleted);
				_pending.Add(_task);
				return;
			}
			string path = url.StartsWith("jar:file://") ? url.Substring(11).Replace("!/", "/") : url.StartsWith("file://") ? url.Substring(7) : url;
			_task = Task.FromResult(File.Exists(path) ? File.ReadAllBytes(path) : new byte[0]);
		}

		static async Task<byte[]> Request(Task<HttpResponseMessage> send)
		{
			try
			{
				HttpResponseMessage response = await send.ConfigureAwait(false);
				return await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
			}
			catch (Exception)
			{
				return new byte[0];
			}
		}

		public bool isDone { get { return _task.IsCompleted; } }
		public string text { get { return isDone ? Encoding.UTF8.GetString(_task.Result) : ""; } }
	}
}

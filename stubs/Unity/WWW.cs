// Stand-in for Unity's WWW and WWWForm: a real HTTP request, made at once, with the host names the
// game's code uses mapped to this machine by GAME_HOSTS ("name=host:port,...", plain HTTP there).
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW : YieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public string text { get; private set; } = "";
		/// <summary>Null on success; the reason on any failure, as in Unity.</summary>
		public string error { get; private set; }
		public bool isDone { get; private set; }
		public string url { get; private set; }

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				HttpResponseMessage res = form == null
					? client.GetAsync(Map(url)).GetAwaiter().GetResult()
					: client.PostAsync(Map(url), new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
				text = res.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			isDone = true;
		}

		static string Map(string url)
		{
			var b = new UriBuilder(url);
			foreach (string pair in Engine.Setting("GAME_HOSTS", "coupon.example=127.0.0.1:8780,backup.example=127.0.0.1:8780").Split(','))
			{
				string[] kv = pair.Split('=');
				if (kv.Length != 2 || kv[0].Trim() != b.Host) continue;
				string[] hp = kv[1].Trim().Split(':');
				b.Scheme = "http";	// the stand-in servers on this machine speak plain HTTP
				b.Host = hp[0];
				b.Port = hp.Length > 1 ? int.Parse(hp[1]) : 80;
				break;
			}
			return b.Uri.ToString();
		}

		public void Dispose() { }
	}
}

// Stand-in for the game's two web servers: the time server (becomeCoupon)
// and the account / data-backup server (becomeFisherman). In-memory only.
using System.Collections.Specialized;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Web;

public class StubServer : IDisposable
{
	const string TimeFormat = "yyyy-MM-dd HH:mm:ss";
	static readonly JsonSerializerOptions JsonOptions = new() { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

	class Backup
	{
		public string Time;
		public Dictionary<string, string> Fields;
	}

	readonly HttpListener listener = new();
	readonly object gate = new();
	readonly Dictionary<string, string> users = new();	// id -> password
	readonly Dictionary<string, Backup> backups = new();

	public int Port { get; }

	StubServer(int port) { Port = port; }

	public static StubServer Start(int port)
	{
		var server = new StubServer(port);
		server.listener.Prefixes.Add($"http://127.0.0.1:{port}/");
		server.listener.Start();
		new Thread(server.Loop) { IsBackground = true, Name = "StubServer" }.Start();
		return server;
	}

	public void Dispose()
	{
		listener.Close();
	}

	void Loop()
	{
		while (true)
		{
			HttpListenerContext ctx;
			try { ctx = listener.GetContext(); }
			catch { return; }	// listener closed
			try { Handle(ctx); }
			catch { try { ctx.Response.Abort(); } catch { } }
		}
	}

	void Handle(HttpListenerContext ctx)
	{
		var req = ctx.Request;
		var form = new NameValueCollection(req.QueryString);
		if (req.HasEntityBody)
		{
			using var reader = new StreamReader(req.InputStream, Encoding.UTF8);
			var body = HttpUtility.ParseQueryString(reader.ReadToEnd());
			foreach (string key in body)
				if (key != null)
					form[key] = body[key];
		}

		JsonObject answer;
		lock (gate)
		{
			answer = req.Url.AbsolutePath switch
			{
				"/becomeCoupon/init/getCurrentTime.ctv" => Reply(true, Now()),
				"/becomeFisherman/user/excuteRegUser.ctv" => Register(form),
				"/becomeFisherman/user/excuteLoginUser.ctv" => Login(form),
				"/becomeFisherman/user/excuteLogoutUser.ctv" => Logout(form),
				"/becomeFisherman/userData/excuteBackUpData.ctv" => BackUp(form),
				"/becomeFisherman/userData/excuteRestoreData.ctv" => Restore(form),
				_ => null,
			};
		}

		var res = ctx.Response;
		if (answer == null)
		{
			res.StatusCode = 404;
			res.Close();
			return;
		}
		var bytes = Encoding.UTF8.GetBytes(answer.ToJsonString(JsonOptions));
		res.StatusCode = 200;
		res.ContentType = "application/json; charset=utf-8";
		res.ContentLength64 = bytes.Length;
		res.OutputStream.Write(bytes);
		res.Close();
	}

	static string Now() => DateTime.Now.ToString(TimeFormat, CultureInfo.InvariantCulture);

	static JsonObject Reply(bool ok, string desc) => new() { ["code"] = ok ? "Y" : "N", ["desc"] = desc };

	JsonObject Register(NameValueCollection f)
	{
		var id = f["id"];
		if (string.IsNullOrEmpty(id))
			return Reply(false, "아이디를 입력하세요.");
		if (users.ContainsKey(id))
			return Reply(false, "이미 사용 중인 아이디입니다.");
		users[id] = f["passwd"] ?? "";
		return Reply(true, "등록되었습니다.");
	}

	JsonObject Login(NameValueCollection f)
	{
		var id = f["id"];
		if (id == null || !users.TryGetValue(id, out var pw))
			return Reply(false, "아이디가 없습니다.");
		if (pw != (f["passwd"] ?? ""))
			return Reply(false, "비밀번호가 틀렸습니다.");
		return Reply(true, "로그인되었습니다.");
	}

	JsonObject Logout(NameValueCollection f)
	{
		var id = f["id"];
		if (id == null || !users.ContainsKey(id))
			return Reply(false, "아이디가 없습니다.");
		return Reply(true, "로그아웃되었습니다.");
	}

	JsonObject BackUp(NameValueCollection f)
	{
		var id = f["id"];
		if (id == null || !users.ContainsKey(id))
			return Reply(false, "아이디가 없습니다.");
		var fields = new Dictionary<string, string>();
		foreach (string key in f)
			if (key != null && key.StartsWith("UserData_", StringComparison.Ordinal))
				fields[key] = f[key];
		var time = Now();
		backups[id] = new Backup { Time = time, Fields = fields };
		var answer = Reply(true, "백업되었습니다.");
		answer["data"] = time;
		return answer;
	}

	JsonObject Restore(NameValueCollection f)
	{
		var id = f["id"];
		if (id == null || !backups.TryGetValue(id, out var b))
			return Reply(false, "백업 데이터가 없습니다.");
		var data = new JsonObject { ["dataRegDt"] = b.Time, ["userId"] = id };
		foreach (var (key, value) in b.Fields)
			data["u" + key.Substring(1)] = ObjectOrString(value);
		data["userData_LastTimeEvent"] = b.Time;
		var answer = Reply(true, "복원되었습니다.");
		answer["data"] = data;
		return answer;
	}

	// A posted text that is a JSON object goes in as that object; anything else stays a string.
	static JsonNode ObjectOrString(string value)
	{
		var text = value?.TrimStart();
		if (text != null && text.StartsWith('{'))
		{
			try
			{
				if (JsonNode.Parse(text) is JsonObject obj)
					return obj;
			}
			catch (JsonException) { }
		}
		return JsonValue.Create(value ?? "");
	}
}

// Stand-in for the game's server host: HTTP on 127.0.0.1, form POST in, gzip'd UTF-8 JSON out.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class GameServer
{
	public readonly int Port;
	public readonly GameRules Rules;
	public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
	readonly HttpListener listener = new HttpListener();
	readonly TextWriter log;
	Task loop;

	// port 0 picks a free port; dataPath null reads GameServerData.json next to the program.
	public GameServer(int port, string dataPath = null, TextWriter log = null)
	{
		string path = dataPath ?? Path.Combine(AppContext.BaseDirectory, "GameServerData.json");
		Rules = new GameRules(File.ReadAllText(path, Encoding.UTF8));
		Port = port != 0 ? port : FreePort();
		this.log = log == null ? null : TextWriter.Synchronized(log);
		listener.Prefixes.Add(Url);
		listener.Prefixes.Add("http://localhost:" + Port + "/"); // same socket; accepts requests whose Host names localhost
	}

	static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	public void Start()
	{
		listener.Start();
		loop = Task.Run(Loop);
	}

	public void Stop()
	{
		if (!listener.IsListening) return;
		listener.Stop();
		listener.Close();
		try { loop?.Wait(2000); } catch (AggregateException) { }
	}

	async Task Loop()
	{
		while (listener.IsListening) {
			HttpListenerContext ctx;
			try { ctx = await listener.GetContextAsync(); }
			catch (Exception) { break; }
			_ = Task.Run(() => Serve(ctx));
		}
	}

	void Serve(HttpListenerContext ctx)
	{
		try {
			Dictionary<string, string> form = ReadForm(ctx.Request);
			int code;
			string json;
			lock (Rules) json = Rules.Handle(form, out code);
			string seq, id;
			form.TryGetValue("seq", out seq);
			form.TryGetValue("ChannelID", out id);
			log?.WriteLine("[GameServer] seq " + seq + (string.IsNullOrEmpty(id) ? "" : " " + id) + " -> " + code);

			// The client (TServerConnect) always sends isZip=1 and gunzips the body itself, so no Content-Encoding header.
			byte[] json8 = Encoding.UTF8.GetBytes(json);
			MemoryStream ms = new MemoryStream();
			using (GZipStream gz = new GZipStream(ms, CompressionLevel.Fastest, true)) gz.Write(json8, 0, json8.Length);
			byte[] body = ms.ToArray();
			ctx.Response.StatusCode = 200;
			ctx.Response.ContentType = "application/octet-stream";
			ctx.Response.ContentLength64 = body.Length;
			ctx.Response.OutputStream.Write(body, 0, body.Length);
		}
		catch (Exception e) {
			log?.WriteLine("[GameServer] " + e.GetType().Name + ": " + e.Message);
			try { ctx.Response.StatusCode = 500; } catch (Exception) { }
		}
		finally {
			try { ctx.Response.Close(); } catch (Exception) { }
		}
	}

	// application/x-www-form-urlencoded body.
	static Dictionary<string, string> ReadForm(HttpListenerRequest req)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		if (req.HasEntityBody) {
			string body;
			using (StreamReader r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
			foreach (string pair in body.Split('&')) {
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string key = Decode(eq < 0 ? pair : pair.Substring(0, eq));
				form[key] = eq < 0 ? "" : Decode(pair.Substring(eq + 1));
			}
		}
		return form;
	}

	static string Decode(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
}

// What the player and tests call to run the server in-process.
public static class GameServerHost
{
	public static GameServer Start(int port, string dataPath = null, TextWriter log = null)
	{
		GameServer server = new GameServer(port, dataPath, log);
		server.Start();
		return server;
	}
}

// dotnet run --project stubs/GameServer -- <port> [dataPath]
public static class GameServerProgram
{
	public static int Main(string[] args)
	{
		int port = 5000;
		if (args.Length > 0 && !int.TryParse(args[0], out port)) {
			Console.Error.WriteLine("usage: GameServer [port] [GameServerData.json]");
			return 2;
		}
		GameServer server = GameServerHost.Start(port, args.Length > 1 ? args[1] : null, Console.Out);
		Console.WriteLine("[GameServer] listening on " + server.Url + " (Ctrl+C stops)");
		ManualResetEventSlim done = new ManualResetEventSlim();
		Console.CancelKeyPress += (s, e) => { e.Cancel = true; done.Set(); };
		AppDomain.CurrentDomain.ProcessExit += (s, e) => done.Set();
		done.Wait();
		server.Stop();
		return 0;
	}
}

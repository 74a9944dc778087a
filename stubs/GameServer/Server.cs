// Stand-in for the game's server: the XLO lobby server on 127.0.0.1 (TCP, the frames of stubs/Caramel/XLO/Wire.cs)
// and the HTTP services the Caramel Controller calls (LCS last lobby, Update files, Photo slots and their upload, Bug reports, the market page),
// and the players' records that the platform asks for; a service pause announced to the sessions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using XDR;
using XLO.Client;

namespace GameServer;

public class Server
{
	public readonly Game game;
	public string updateFolder, photoFolder;
	public int Port { get; private set; }
	public int HttpPort { get; private set; }
	// the pictures that the social network's photo post kept in the photo folder, by file name
	public readonly List<string> Feeds = new List<string>();
	TcpListener _tcp;
	HttpListener _http;
	readonly List<Session> _sessions = new List<Session>();

	// Usage: GameServer [port [httpPort [masterdata.json]]]; ports also from GAMESERVER_PORT / GAMESERVER_HTTP_PORT.
	public static void Main(string[] args)
	{
		int port = Arg(args, 0, "GAMESERVER_PORT", 11001), http = Arg(args, 1, "GAMESERVER_HTTP_PORT", 10080);
		Server server = new Server(args.Length > 2 ? args[2] : null);
		server.Start(port, http);
		// each line typed on the console is announced to the sessions as a service pause
		string line;
		while ((line = Console.ReadLine()) != null) server.Pause(line);
		Thread.Sleep(Timeout.Infinite);
	}

	// started by the Player with its settings: Server=host:port (lobby), LCS=host:port (http)
	public static Server StartFromSettings(Dictionary<string, string> settings, string dataFile = null)
	{
		Server server = new Server(dataFile);
		server.Start(PortOf(settings["Server"]), PortOf(settings["LCS"]));
		return server;
	}

	static int PortOf(string hostPort) { return int.Parse(hostPort.Substring(hostPort.LastIndexOf(':') + 1)); }

	static int Arg(string[] args, int i, string env, int value)
	{
		string s = args.Length > i ? args[i] : Environment.GetEnvironmentVariable(env);
		return string.IsNullOrEmpty(s) ? value : int.Parse(s);
	}

	public Server(string dataFile = null)
	{
		dataFile = Path.GetFullPath(dataFile ?? Path.Combine(AppContext.BaseDirectory, "masterdata.json"));
		game = new Game(dataFile);
		updateFolder = Path.Combine(Path.GetDirectoryName(dataFile), "update");
		photoFolder = Path.Combine(Path.GetDirectoryName(dataFile), "photos");
	}

	// port 0 (either) = a free port; the bound ones are Port and HttpPort
	public void Start(int port = 0, int httpPort = 0)
	{
		_tcp = new TcpListener(IPAddress.Loopback, port);
		_tcp.Start();
		Port = ((IPEndPoint)_tcp.LocalEndpoint).Port;
		if (httpPort == 0)
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			httpPort = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
		}
		_http = new HttpListener();
		_http.Prefixes.Add("http://127.0.0.1:" + httpPort + "/");
		_http.Start();
		HttpPort = httpPort;
		new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.tcp" }.Start();
		new Thread(HttpLoop) { IsBackground = true, Name = "GameServer.http" }.Start();
		Game.Log("listening on 127.0.0.1:" + Port + " (lobby), 127.0.0.1:" + HttpPort + " (http)");
	}

	public void Stop()
	{
		_tcp.Stop();
		_http.Close();
		lock (_sessions)
		{
			foreach (Session s in _sessions.ToArray()) s.client.Close();
		}
	}

	// a service pause: the server's error (main 1, sub 14) with its message, told to each session in a lobby without closing it
	public const int ServicePause = 0x1000100E;

	public void Pause(string message)
	{
		Game.Log("service pause: " + message);
		byte[] frame = new Wire.Writer(Wire.Announce).Int(ServicePause).Str(message).ToFrame();
		lock (_sessions)
		{
			foreach (Session s in _sessions) if (s.player != null) s.Send(frame);
		}
	}

	void AcceptLoop()
	{
		while (true)
		{
			TcpClient client;
			try { client = _tcp.AcceptTcpClient(); } catch (Exception) { return; }
			Session s = new Session { server = this, client = client, stream = client.GetStream() };
			lock (_sessions) _sessions.Add(s);
			new Thread(s.Run) { IsBackground = true, Name = "GameServer.session" }.Start();
		}
	}

	public int UserCount(uint lobby)
	{
		int n = 0;
		lock (_sessions)
		{
			foreach (Session s in _sessions) if (s.player != null && s.player.lobby == lobby && s.player.session == s) n++;
		}
		return n;
	}

	public class Session
	{
		public Server server;
		public TcpClient client;
		public NetworkStream stream;
		public Member player;
		public int gameNumber;

		public void Send(byte[] frame)
		{
			try { Wire.WriteFrame(stream, frame); } catch (Exception) { }
		}

		public void Run()
		{
			try
			{
				byte[] body;
				while ((body = Wire.ReadFrame(stream)) != null)
				{
					lock (server.game) Handle(new Wire.Reader(body));
				}
			}
			catch (Exception e)
			{
				Game.Log("session closed: " + e.Message);
			}
			finally
			{
				lock (server.game) server.game.Leave(this);
				lock (server._sessions) server._sessions.Remove(this);
				client.Close();
			}
		}

		void Handle(Wire.Reader r)
		{
			Game game = server.game;
			switch (r.kind)
			{
			case Wire.ListLobbies:
				{
					uint type = r.UInt();
					gameNumber = r.Int();
					Wire.Writer w = new Wire.Writer(Wire.LobbyList).Int(0);
					List<Game.LobbyInfo> list = game.lobbies.FindAll(l => l.type == type);
					w.Int(list.Count);
					foreach (Game.LobbyInfo l in list)
					{
						w.UInt(l.id).Str(l.name).Int(server.UserCount(l.id)).Int(l.userMax).Str("").Int(0);
					}
					Game.Log("lobby list (type " + type + ", game " + gameNumber + "): " + list.Count);
					Send(w.ToFrame());
					break;
				}
			case Wire.Join:
				{
					ulong no = r.ULong();
					r.Bytes();
					uint lobby = r.UInt();
					bool restore = r.Bool();
					IMessage[] messages = Wire.LoadMessages(r.Bytes(), Unknown);
					List<IMessage> answer = new List<IMessage>();
					int error = game.Join(this, (long)no, lobby, restore, messages, answer);
					Send(new Wire.Writer(Wire.JoinAnswer).Int(error).UInt(lobby).Bytes(Wire.SaveMessages(answer.ToArray())).ToFrame());
					// the lobby's notices to who joins: this lobby holds none
					if (error == 0) Send(new Wire.Writer(Wire.Notices).Int(0).ToFrame());
					break;
				}
			case Wire.Leave:
				r.Bytes();
				game.Leave(this);
				Send(new Wire.Writer(Wire.LeaveAnswer).Int(0).ToFrame());
				break;
			case Wire.Send:
				if (player != null) Deliver(game.Handle(player, Wire.LoadMessages(r.Bytes(), Unknown)));
				break;
			case Wire.SendToUser:
				{
					Member to = game.Find((long)r.ULong());
					byte[] payload = r.Bytes();
					if (to != null && to.session != null) to.session.Send(new Wire.Writer(Wire.Push).Bytes(payload).ToFrame());
					break;
				}
			}
		}

		public void Deliver(Game.Ctx c)
		{
			if (c.push.Count > 0) Send(new Wire.Writer(Wire.Push).Bytes(Wire.SaveMessages(c.push.ToArray())).ToFrame());
			foreach (byte[] frame in c.frames) Send(frame);
		}

		static void Unknown(int id)
		{
			Game.Log("unknown message id " + id);
		}
	}

	void HttpLoop()
	{
		while (true)
		{
			HttpListenerContext c;
			try { c = _http.GetContext(); } catch (Exception) { return; }
			try { Serve(c); } catch (Exception e) { Game.Log("http: " + e.Message); }
			try { c.Response.Close(); } catch (Exception) { }
		}
	}

	void Serve(HttpListenerContext c)
	{
		string path = c.Request.Url.AbsolutePath;
		var raw = new MemoryStream();
		c.Request.InputStream.CopyTo(raw);
		string body = Encoding.UTF8.GetString(raw.ToArray());
		byte[] answer = null;
		if (path.EndsWith("getLocationInfo.json"))
		{
			long no;
			long.TryParse(c.Request.QueryString["memberNo"], out no);
			lock (game) answer = Encoding.UTF8.GetBytes(game.LastLobby(no));
		}
		else if (path.Contains("/profiles/") && path.EndsWith("/slots"))
		{
			string no = path.Split('/')[path.Split('/').Length - 2];
			string file = Path.Combine(photoFolder, no + ".png");
			if (c.Request.HttpMethod == "POST")
			{
				// the profile's photo upload: the form's picture ("source") is kept as the user's photo; a form without one empties the slot
				byte[] picture = FormFile(raw.ToArray(), c.Request.ContentType, "source");
				Directory.CreateDirectory(photoFolder);
				if (picture != null) File.WriteAllBytes(file, picture);
				else File.Delete(file);
			}
			answer = Encoding.UTF8.GetBytes(File.Exists(file)
				? "{\"slotNo\":1,\"photoUrl\":\"http://127.0.0.1:" + HttpPort + "/photos/" + no + ".png\"}"
				: "{\"slotNo\":0}");
		}
		else if (path == "/records")
		{
			// the platform's records of the players listed (users=no,no,...): one number a line
			List<long> users = new List<long>();
			foreach (string no in (c.Request.QueryString["users"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)) users.Add(long.Parse(no));
			lock (game) answer = Encoding.UTF8.GetBytes(game.Records(users));
		}
		else if (path.StartsWith("/photos/"))
		{
			answer = ReadFile(photoFolder, path.Substring(8));
		}
		else if (c.Request.HttpMethod == "POST" && path.EndsWith("/billing/paid"))
		{
			System.Collections.Specialized.NameValueCollection f = System.Web.HttpUtility.ParseQueryString(body);
			lock (game) game.Paid(long.Parse(f["memberNo"]), f["goods"]);
			answer = Encoding.UTF8.GetBytes("OK");
		}
		else if (c.Request.HttpMethod == "POST" && path == "/me/photos")
		{
			// the social network's photo post: the form's picture ("source") is kept with the photos
			byte[] picture = FormFile(raw.ToArray(), c.Request.ContentType, "source");
			if (picture != null)
			{
				Directory.CreateDirectory(photoFolder);
				string kept = "feed-" + DateTime.Now.Ticks + ".png";
				File.WriteAllBytes(Path.Combine(photoFolder, kept), picture);
				lock (Feeds) Feeds.Add(kept);
				answer = Encoding.UTF8.GetBytes("{\"id\":\"" + kept + "\"}");
			}
		}
		else if (path == "/market")
		{
			answer = Encoding.UTF8.GetBytes(Game.MarketPage);
		}
		else if (c.Request.HttpMethod == "POST" && path.EndsWith(".php"))
		{
			Game.Log("bug report: " + WebUtility.UrlDecode(body));
			answer = Encoding.UTF8.GetBytes("OK");
		}
		else
		{
			// Update files: <uri>/<target>/<file>, served from the update folder without the uri's first segment
			string rest = path.TrimStart('/');
			int slash = rest.IndexOf('/');
			answer = ReadFile(updateFolder, slash < 0 ? rest : rest.Substring(slash + 1)) ?? Game.UpdateFile(updateFolder, slash < 0 ? rest : rest.Substring(slash + 1));
		}
		Game.Log("http " + c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery + " -> " + (answer == null ? "404" : answer.Length + " bytes"));
		if (answer == null)
		{
			c.Response.StatusCode = 404;
			return;
		}
		c.Response.ContentLength64 = answer.Length;
		c.Response.OutputStream.Write(answer, 0, answer.Length);
	}

	// the file of a multipart form's part of that name, or null
	static byte[] FormFile(byte[] raw, string contentType, string name)
	{
		int at = contentType == null ? -1 : contentType.IndexOf("boundary=");
		if (at < 0) return null;
		string form = Encoding.Latin1.GetString(raw), boundary = "--" + contentType.Substring(at + 9);
		int part = form.IndexOf("name=\"" + name + "\""), start = part < 0 ? -1 : form.IndexOf("\r\n\r\n", part) + 4;
		return start < 4 ? null : Encoding.Latin1.GetBytes(form.Substring(start, form.IndexOf("\r\n" + boundary, start) - start));
	}

	static byte[] ReadFile(string folder, string name)
	{
		string file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(name)));
		return file.StartsWith(Path.GetFullPath(folder)) && File.Exists(file) ? File.ReadAllBytes(file) : null;
	}
}

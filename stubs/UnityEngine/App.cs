// Stand-in for the Unity engine: Time, Debug, Application, PlayerPrefs, Resources, WWW, yield instructions and device state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		static readonly Stopwatch _clock = Stopwatch.StartNew();
		static double _time, _last;
		public static float time => (float)_time;
		public static float deltaTime { get; private set; }
		public static float timeScale { get; set; } = 1f;
		public static int frameCount { get; private set; }
		public static float realtimeSinceStartup => (float)_clock.Elapsed.TotalSeconds;
		internal static void BeginFrame()
		{
			double now = _clock.Elapsed.TotalSeconds;
			double dt = Math.Max(now - _last, 0.0001);
			_last = now;
			// Each frame's step is only floored at 0.0001 seconds and has no upper bound in this
			// stub, unlike Unity, which caps deltaTime at Time.maximumDeltaTime, so a long stall
			// here yields one large step.
			deltaTime = (float)(dt * timeScale);
			_time += dt * timeScale;
			frameCount++;
		}
	}

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Debug
	{
		static readonly object _lock = new object();
		static void Write(string message, string stack, LogType type)
		{
			lock (_lock)
			{
				string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "[Warning] " : type == LogType.Exception ? "[Exception] " : "[Error] ";
				Console.WriteLine(prefix + message + (type == LogType.Exception && stack.Length > 0 ? "\n" + stack : ""));
				Application.Notify(message, stack, type);
			}
		}
		public static void Log(object message) => Write(message?.ToString() ?? "Null", "", LogType.Log);
		public static void Log(object message, Object context) => Log(message);
		public static void LogWarning(object message) => Write(message?.ToString() ?? "Null", "", LogType.Warning);
		public static void LogWarning(object message, Object context) => LogWarning(message);
		public static void LogError(object message) => Write(message?.ToString() ?? "Null", "", LogType.Error);
		public static void LogError(object message, Object context) => LogError(message);
		public static void LogException(Exception exception) => Write(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception);
		public static void LogException(Exception exception, Object context) => LogException(exception);
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		static LogCallback _log;
		static string _root;
		public static string root
		{
			get => _root ??= Environment.GetEnvironmentVariable("FISHING_DATA") is string s && s.Length > 0 ? s : Path.Combine(Path.GetTempPath(), "FishingPlayer");
			set => _root = value;
		}
		static string Dir(string name) { string p = Path.Combine(root, name); Directory.CreateDirectory(p); return p; }
		public static string dataPath => Dir("Data");
		public static string persistentDataPath => Dir("Documents");
		public static string temporaryCachePath => Dir("Caches");
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.Korean;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isEditor => false;
		public static bool isPlaying => true;
		public static int targetFrameRate { get; set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) => PlayerLoop.RequestLevel(name, false, null);
		public static void LoadLevelAdditive(string name) => PlayerLoop.RequestLevel(name, true, null);
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { var op = new AsyncOperation(); PlayerLoop.RequestLevel(name, true, op); return op; }
		/// <summary>
		/// Quit in this stub never ends the process, unlike a Unity player, which exits. It only
		/// sends OnApplicationQuit to every object once, saves the prefs and sets
		/// PlayerLoop.hasQuit, and later calls return after logging.
		/// </summary>
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			if (PlayerLoop.hasQuit) return;
			PlayerLoop.SendToAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
			PlayerLoop.hasQuit = true;
		}
		/// <summary>
		/// OpenURL in this stub only logs the address, unlike Unity, which opens it in the system
		/// browser.
		/// </summary>
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);
		// One handler, as Unity keeps it: a new one replaces the last, null removes it.
		public static void RegisterLogCallback(LogCallback handler) { _log = handler; }
		internal static void Notify(string message, string stack, LogType type)
		{
			LogCallback h = _log;
			if (h == null) return;
			try { h(message, stack, type); } catch (Exception e) { Console.WriteLine("[Exception] in log callback: " + e); }
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> _prefs;
		static string _file;
		static Dictionary<string, object> Prefs
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (_prefs != null && file == _file) return _prefs;
				_file = file;
				_prefs = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string k = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
						if (p[0] == "i" && int.TryParse(v, out int i)) _prefs[k] = i;
						else if (p[0] == "f" && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f)) _prefs[k] = f;
						else if (p[0] == "s") _prefs[k] = v;
					}
				return _prefs;
			}
		}
		/// <summary>
		/// Every set rewrites the whole file at once in this stub, unlike Unity, which writes
		/// PlayerPrefs to disk only on Save or when the application quits.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static int GetInt(string key) => GetInt(key, 0);
		public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => GetFloat(key, 0f);
		public static float GetFloat(string key, float defaultValue) => Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString(string key) => GetString(key, "");
		public static string GetString(string key, string defaultValue) => Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static bool HasKey(string key) => Prefs.ContainsKey(key);
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void Save()
		{
			var sb = new StringBuilder();
			foreach (var kv in Prefs)
			{
				string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				sb.Append(t).Append('\t').Append(Uri.EscapeDataString(kv.Key)).Append('\t').Append(Uri.EscapeDataString(v)).Append('\n');
			}
			File.WriteAllText(_file, sb.ToString());
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> _cache = new Dictionary<string, Object>();
		public static Object Load(string path) => Load(path, null);
		public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
		/// <summary>
		/// A path with no asset behind it still yields an object in this stub, unlike Unity, which
		/// returns null. A prefab type gets a built GameObject, and any other type gets a blank
		/// instance. The result is then cached per type and path.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type t = systemTypeInstance ?? Guess(path);
			if (t == typeof(Object)) t = typeof(GameObject);
			string key = t.FullName + ":" + path;
			if (_cache.TryGetValue(key, out Object o) && o) return o;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
			{
				if (!PlayerLoop.Prefabs.TryGetValue(path, out string[] scripts)) scripts = PlayerLoop.PrefabScripts(path);
				GameObject g = PlayerLoop.Build(name, scripts, true);
				o = t == typeof(GameObject) ? g : g.GetComponent(t);
			}
			else
			{
				o = Blank(t, name);
				// a data file the player's build holds (Resources/<path>.<ext> beside the program) is the text asset's content
				string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
				if (o is TextAsset text && Directory.Exists(dir) && Directory.GetFiles(dir, name + ".*") is string[] files && files.Length > 0) text._bytes = File.ReadAllBytes(files[0]);
			}
			if ((object)o != null) _cache[key] = o;
			return o;
		}
		// a path without a type names a prefab, unless a folder on it says it holds textures, sounds, fonts or data
		static Type Guess(string path)
		{
			string[] dirs = path.ToLowerInvariant().Split('/');
			for (int i = 0; i < dirs.Length - 1 && dirs[0] != "prefab"; i++)
			{
				string d = dirs[i];
				if (d.StartsWith("tex") || d == "icon") return typeof(Texture2D);
				if (d.StartsWith("sound") || d.StartsWith("audio")) return typeof(AudioClip);
				if (d.StartsWith("font")) return typeof(Font);
				if (d == "data") return typeof(TextAsset);
			}
			return typeof(GameObject);
		}
		internal static Object Blank(Type t, string name)
		{
			Object o;
			if (t == typeof(Texture) || t == typeof(Texture2D)) o = new Texture2D(4, 4);
			else if (t == typeof(Material)) o = new Material((Shader)null);
			else if (t == typeof(TextAsset)) o = new TextAsset();
			else if (t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
			else o = (Object)Activator.CreateInstance(t);
			o.name = name;
			return o;
		}
		internal static void Forget(Object o)
		{
			foreach (var kv in new List<KeyValuePair<string, Object>>(_cache)) if (kv.Value == (object)o) _cache.Remove(kv.Key);
		}
		internal static void ClearCache() => _cache.Clear();
		internal static IEnumerable<Object> Assets(Type t)
		{
			foreach (Object o in _cache.Values) if (!(o is GameObject) && !(o is Component) && t.IsInstanceOfType(o) && o) yield return o;
		}
		public static Object[] FindObjectsOfTypeAll(Type type) => PlayerLoop.FindObjects(type, true);
		public static void UnloadAsset(Object assetToUnload) => Forget(assetToUnload);
		/// <summary>
		/// No asset is freed in this stub, unlike Unity, which unloads unreferenced assets. The
		/// returned operation is already done at progress 1.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1 };
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour _owner;
		internal IEnumerator _routine;
		internal string _name;
		internal object _wait;
		internal bool _done, _eof, _timed;
		internal float _until;
		internal int _frame;
	}
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
	public class AssetBundleRequest : AsyncOperation { }

	public class TextAsset : Object
	{
		internal byte[] _bytes = new byte[0];
		public string text => Encoding.UTF8.GetString(_bytes);
		public byte[] bytes => _bytes;
	}

	// Stand-in bundles: a bundle file is UTF-8 JSON {"mainAsset": {"type", "name", and "text" or "base64" for a
	// TextAsset, or "components": {"<script>": {"<field>": value}, "<child>/": {}} for a GameObject}}; other bytes are no bundle.
	public class AssetBundle : Object
	{
		public Object mainAsset { get; internal set; }
		public static AssetBundle CreateFromFile(string path) => File.Exists(path) ? Read(File.ReadAllBytes(path), Path.GetFileName(path)) : null;
		/// <summary>
		/// The argument is ignored in this stub, unlike Unity, where true also destroys the objects
		/// loaded from the bundle. Only the bundle itself is marked destroyed.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { _destroyed = true; }

		internal static AssetBundle Read(byte[] bytes, string name)
		{
			try
			{
				using (System.Text.Json.JsonDocument doc = System.Text.Json.JsonDocument.Parse(bytes))
					return new AssetBundle { name = name, mainAsset = Asset(doc.RootElement.GetProperty("mainAsset")) };
			}
			catch (Exception) { return null; }
		}

		static Object Asset(System.Text.Json.JsonElement a)
		{
			string type = a.GetProperty("type").GetString(), name = a.TryGetProperty("name", out var n) ? n.GetString() : "";
			if (type == "TextAsset")
			{
				var t = new TextAsset { name = name };
				t._bytes = a.TryGetProperty("base64", out var b) ? Convert.FromBase64String(b.GetString()) : Encoding.UTF8.GetBytes(a.GetProperty("text").GetString());
				return t;
			}
			if (type != "GameObject") return Resources.Blank(typeof(Object).Assembly.GetType("UnityEngine." + type) ?? typeof(Object), name);
			var scripts = new List<string>();
			if (a.TryGetProperty("components", out var cs)) foreach (var c in cs.EnumerateObject()) scripts.Add(c.Name);
			GameObject g = PlayerLoop.Build(name, scripts.ToArray(), true);
			foreach (string s in scripts)
			{
				if (s.EndsWith("/")) continue;	// a child alone ("mouth/": a model's named part)
				Component c = g.GetComponent(PlayerLoop.FindType(s));
				foreach (var f in cs.GetProperty(s).EnumerateObject())
				{
					var field = c.GetType().GetField(f.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
					if (field != null) field.SetValue(c, Value(field.FieldType, f.Value));
				}
			}
			return g;
		}

		static object Value(Type t, System.Text.Json.JsonElement e)
		{
			if (t == typeof(string)) return e.GetString();
			if (t == typeof(bool)) return e.GetBoolean();
			if (t.IsEnum) return e.ValueKind == System.Text.Json.JsonValueKind.String ? Enum.Parse(t, e.GetString()) : Enum.ToObject(t, e.GetInt64());
			if (t.IsPrimitive) return Convert.ChangeType(e.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
			if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type it = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				var l = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(it));
				foreach (var i in e.EnumerateArray()) l.Add(Value(it, i));
				if (!t.IsArray) return l;
				Array arr = Array.CreateInstance(it, l.Count);
				l.CopyTo(arr, 0);
				return arr;
			}
			object o = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			foreach (var f in e.EnumerateObject())
			{
				var field = t.GetField(f.Name);
				if (field != null) field.SetValue(o, Value(field.FieldType, f.Value));
			}
			return o;
		}
	}

	public static class Caching
	{
		/// <summary>
		/// Nothing is ever cached in this stub: IsVersionCached is always false and CleanCache
		/// clears nothing yet reports true, unlike Unity's real cache.
		/// </summary>
		public static bool IsVersionCached(string url, int version) => false;
		public static bool CleanCache() => true;
	}

	public sealed class WWWForm
	{
		readonly List<(string name, byte[] data, string file, string mime)> _fields = new List<(string, byte[], string, string)>();
		readonly string _boundary = "----Boundary" + Guid.NewGuid().ToString("N");
		bool _multipart;
		public void AddField(string fieldName, string value) => _fields.Add((fieldName, Encoding.UTF8.GetBytes(value ?? ""), null, null));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
		public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream");
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, "application/octet-stream");
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			_multipart = true;
			_fields.Add((fieldName, contents ?? new byte[0], fileName ?? "file.dat", mimeType ?? "application/octet-stream"));
		}
		public Hashtable headers
		{
			get
			{
				var h = new Hashtable();
				h["Content-Type"] = _multipart ? "multipart/form-data; boundary=" + _boundary : "application/x-www-form-urlencoded";
				return h;
			}
		}
		public byte[] data
		{
			get
			{
				var ms = new MemoryStream();
				void W(string s) { byte[] b = Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
				if (!_multipart)
				{
					for (int i = 0; i < _fields.Count; i++)
						W((i > 0 ? "&" : "") + Uri.EscapeDataString(_fields[i].name) + "=" + Uri.EscapeDataString(Encoding.UTF8.GetString(_fields[i].data)));
					return ms.ToArray();
				}
				foreach (var f in _fields)
				{
					W("--" + _boundary + "\r\nContent-Disposition: form-data; name=\"" + f.name + "\"");
					W(f.file != null ? "; filename=\"" + f.file + "\"\r\nContent-Type: " + f.mime + "\r\n\r\n" : "\r\nContent-Type: text/plain; charset=utf-8\r\n\r\n");
					ms.Write(f.data, 0, f.data.Length);
					W("\r\n");
				}
				W("--" + _boundary + "--\r\n");
				return ms.ToArray();
			}
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient _http = new HttpClient();
		volatile bool _isDone;
		byte[] _bytes;
		string _error;
		float _progress;
		Texture2D _texture;
		AssetBundle _bundle;
		public string url { get; }
		// stand-in only: hosts that the game's code names and the player resolves to this machine (its settings)
		public static readonly Dictionary<string, string> hosts = new Dictionary<string, string>();

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
		public WWW(string url, byte[] postData) : this(url, postData, null) { }
		public WWW(string url, byte[] postData, Hashtable headers)
		{
			this.url = url;
			Task.Run(() => Run(postData, headers));
		}
		/// <summary>
		/// The version is ignored and nothing is stored in this stub, unlike Unity, which keeps the
		/// download in its cache. Every call fetches the URL again.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);

		async Task Run(byte[] postData, Hashtable headers)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = url.Substring(7);
					if (File.Exists(path)) _bytes = File.ReadAllBytes(path);
					else _error = "Couldn't open file " + path;
					return;
				}
				Uri u = new Uri(url);
				var req = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, hosts.TryGetValue(u.Host, out string at) ? "http://" + at + u.PathAndQuery : url);
				string contentType = null;
				if (headers != null)
					foreach (DictionaryEntry h in headers)
					{
						string k = h.Key.ToString(), v = h.Value?.ToString() ?? "";
						if (k.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = v;
						else req.Headers.TryAddWithoutValidation(k, v);
					}
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType ?? "application/x-www-form-urlencoded");
				}
				using (HttpResponseMessage res = await _http.SendAsync(req))
				{
					_bytes = await res.Content.ReadAsByteArrayAsync();
					if (!res.IsSuccessStatusCode) _error = (int)res.StatusCode + " " + res.ReasonPhrase;
				}
			}
			catch (Exception e) { _error = e.InnerException?.Message ?? e.Message; }
			finally
			{
				if (_bytes == null) _bytes = new byte[0];
				_progress = 1;
				_isDone = true;
			}
		}

		public bool isDone => _isDone;
		public float progress => _progress;
		public string error => _isDone ? _error : null;
		public byte[] bytes => _isDone ? _bytes : new byte[0];
		public string text => _isDone ? Encoding.UTF8.GetString(_bytes) : "";
		public Texture2D texture
		{
			get
			{
				if (_texture == null) { _texture = new Texture2D(4, 4); if (_isDone) _texture.LoadImage(_bytes); }
				return _texture;
			}
		}
		public AssetBundle assetBundle => _isDone && _error == null ? _bundle ??= AssetBundle.Read(_bytes, url) : null;
		/// <summary>
		/// Dispose does nothing in this stub, unlike Unity, which aborts a running download and
		/// frees its data. The background task still finishes and sets its fields.
		/// </summary>
		public void Dispose() { }
	}

	public static class Screen
	{
		public static int width { get; set; } = 960;
		public static int height { get; set; } = 640;
		/// <summary>
		/// The DPI is fixed at 160 in this stub, unlike Unity, which reports the device's real
		/// value.
		/// </summary>
		public static float dpi => 160f;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class SystemInfo
	{
		public static string deviceModel => "Stand-in Device";
		public static string operatingSystem => "Android OS (stand-in)";
		/// <summary>
		/// Vibration is always reported as unsupported in this stub, and Handheld.Vibrate below
		/// does nothing.
		/// </summary>
		public static bool supportsVibration => false;
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		// the touches of this frame, as the player (or a test) hands them in
		static Touch[] _touches = new Touch[0];
		public static Touch[] touches
		{
			get => (object)_under == null || !_held && _upFrame != Time.frameCount ? _touches
				: new[] { new Touch { position = _mouse, tapCount = 1, phase = _downFrame == Time.frameCount ? TouchPhase.Began : _held ? TouchPhase.Stationary : TouchPhase.Ended } };
			set => _touches = value;
		}
		public static int touchCount => touches.Length;
		public static Touch GetTouch(int index) => index < touches.Length ? touches[index] : default;
		// stand-in only: a test (a player's finger) presses the mouse at a screen position and releases it; the
		// press is "down" and the release "up" in the next frame only
		static Vector3 _mouse;
		static bool _held;
		static int _downFrame = -1, _upFrame = -1;
		public static void Press(Vector3 position) { _mouse = position; _held = true; _downFrame = Time.frameCount + 1; _under = null; }
		// a finger on the screen over a collider: it touches, and the engine's rays hit that collider until it is lifted
		static Collider _under;
		public static void Press(Vector3 position, Collider under) { Press(position); _under = under; }
		internal static Collider under => _held || _upFrame == Time.frameCount ? _under : null;
		public static void Release() { _held = false; _upFrame = Time.frameCount + 1; }
		public static Vector3 mousePosition => _mouse;
		/// <summary>
		/// No device tilt reaches this stub: acceleration is always zero and every key query is
		/// false, unlike Unity, which reads the hardware.
		/// </summary>
		public static Vector3 acceleration => Vector3.zero;
		public static bool GetKey(KeyCode key) => false;
		public static bool GetKeyDown(KeyCode key) => false;
		public static bool GetKeyUp(KeyCode key) => false;
		public static bool GetMouseButton(int button) => button == 0 && _held;
		public static bool GetMouseButtonDown(int button) => button == 0 && _downFrame == Time.frameCount;
		public static bool GetMouseButtonUp(int button) => button == 0 && _upFrame == Time.frameCount;
	}

	public class TouchScreenKeyboard
	{
		public string text { get; set; } = "";
		public bool active { get; set; }
		public bool done { get; set; }
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; }
		public static bool autorotateToLandscapeRight { get; set; }
		/// <summary>
		/// Every overload keeps only the text and shows no keyboard in this stub, unlike Unity,
		/// which opens an active keyboard. Here active stays false until code sets it.
		/// </summary>
		public static TouchScreenKeyboard Open(string text) => new TouchScreenKeyboard { text = text ?? "" };
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type) => Open(text);
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection) => Open(text);
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline) => Open(text);
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure) => Open(text);
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder) => Open(text);
	}

	public static class Handheld
	{
		/// <summary>
		/// No movie plays in this stub, unlike Unity, which plays it on the device. The path is
		/// logged and the call returns true at once.
		/// </summary>
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { Debug.Log("Handheld.PlayFullScreenMovie: " + path); return true; }
		public static void Vibrate() { }
	}

	[AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] _types;
		public RequireComponent(Type requiredComponent) { _types = new[] { requiredComponent }; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) { _types = new[] { requiredComponent, requiredComponent2 }; }
	}
	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Method)] public sealed class RPC : Attribute { }

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum SystemLanguage { Chinese = 6, English = 10, Japanese = 22, Korean = 23, Unknown = 42 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	public enum KeyCode { None = 0, Escape = 27, C = 99, G = 103, UpArrow = 273, RightArrow = 275, LeftArrow = 276, Mouse0 = 323 }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { World, Self }
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
}

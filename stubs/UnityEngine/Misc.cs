// Stand-in for the Unity engine: rendering, audio, animation, physics, GUI and peer networking, which draw and play nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		public int renderQueue { get; set; } = 2000;
		/// <summary>
		/// Every name gives a new shader in this stub, unlike Unity, where Find returns null for a
		/// shader it cannot find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> _props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; }
		/// <summary>
		/// The text only becomes the shader's name in this stub, unlike Unity, which compiles it as
		/// shader source.
		/// </summary>
		public Material(string contents) { shader = new Shader { name = contents }; }
		public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; _props = new Dictionary<string, object>(source._props); name = source.name; }
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
		T Get<T>(string key, T def) => _props.TryGetValue(key, out object v) ? (T)v : def;
		public Color GetColor(string name) => Get(name, Color.white);
		public void SetColor(string name, Color c) => _props[name] = c;
		public Texture GetTexture(string name) => Get<Texture>(name, null);
		public void SetTexture(string name, Texture t) => _props[name] = t;
		public Vector2 GetTextureScale(string name) => Get(name + "#scale", Vector2.one);
		public void SetTextureScale(string name, Vector2 v) => _props[name + "#scale"] = v;
		public void SetTextureOffset(string name, Vector2 v) => _props[name + "#offset"] = v;
		internal override Object CloneAsset() => new Material(this);
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public TextureWrapMode wrapMode { get; set; }
		public FilterMode filterMode { get; set; }
		/// <summary>
		/// Always zero here, unlike Unity, which returns the texture's handle in the graphics API.
		/// </summary>
		public IntPtr GetNativeTexturePtr() => IntPtr.Zero;
	}

	public class Texture2D : Texture
	{
		Color32[] _pixels;
		int _w, _h;
		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear)
		{
			_w = Math.Max(width, 0); _h = Math.Max(height, 0); this.format = format;
			_pixels = new Color32[_w * _h];
		}
		public override int width { get => _w; set { } }
		public override int height { get => _h; set { } }
		public TextureFormat format { get; private set; }
		public Color32[] GetPixels32() => (Color32[])_pixels.Clone();
		public Color32[] GetPixels32(int miplevel) => GetPixels32();
		public void SetPixels32(Color32[] colors) { if (colors != null) Array.Copy(colors, _pixels, Math.Min(colors.Length, _pixels.Length)); }
		public void SetPixels32(Color32[] colors, int miplevel) => SetPixels32(colors);
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < _w && y < _h) _pixels[y * _w + x] = c; }
		/// <summary>
		/// Coordinates outside the texture give clear in this stub, unlike Unity, which clamps or
		/// repeats them by the wrap mode.
		/// </summary>
		public Color GetPixel(int x, int y) => x >= 0 && y >= 0 && x < _w && y < _h ? _pixels[y * _w + x] : Color.clear;
		/// <summary>
		/// Takes the nearest pixel, clamped to the edge, where Unity blends the four surrounding
		/// pixels and honours the wrap mode.
		/// </summary>
		public Color GetPixelBilinear(float u, float v) => _w == 0 || _h == 0 ? Color.clear : GetPixel(Mathf.Clamp((int)(u * _w), 0, _w - 1), Mathf.Clamp((int)(v * _h), 0, _h - 1));
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
		public bool Resize(int width, int height) => Resize(width, height, format, false);
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap)
		{
			_w = width; _h = height; this.format = format; _pixels = new Color32[_w * _h];
			return true;
		}
		/// <summary>
		/// Copies nothing here, unlike Unity, which reads the active render target into the
		/// texture.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
		// the stand-in decodes no images: it keeps the size written in a PNG header, with blank pixels
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			int w = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], h = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			if (w <= 0 || h <= 0 || w > 8192 || h > 8192) return false;
			Resize(w, h);
			return true;
		}
		/// <summary>
		/// Always an empty array, unlike Unity, which returns the pixels encoded as a PNG file.
		/// </summary>
		public byte[] EncodeToPNG() => new byte[0];
		internal override Object CloneAsset() { var t = (Texture2D)base.CloneAsset(); t._pixels = (Color32[])_pixels.Clone(); return t; }
	}

	public class RenderTexture : Texture { }
	public class Font : Object { }
	/// <summary>
	/// Always zero here, unlike Unity, where this is the clip's duration in seconds.
	/// </summary>
	public class AudioClip : Object { public float length => 0f; }

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public Color32[] colors32 { get; set; } = new Color32[0];
		public int[] triangles { get; set; } = new int[0];
		public Bounds bounds { get; set; }
		public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; colors = new Color[0]; colors32 = new Color32[0]; triangles = new int[0]; }
		public void RecalculateBounds()
		{
			if (vertices.Length == 0) { bounds = new Bounds(); return; }
			var b = new Bounds(vertices[0], Vector3.zero);
			foreach (Vector3 v in vertices) b.Encapsulate(v);
			bounds = b;
		}
	}

	public class MeshFilter : Component
	{
		Mesh _mesh;
		/// <summary>
		/// Hands back the shared mesh object itself, unlike Unity, which duplicates an assigned
		/// mesh on first access.
		/// </summary>
		public Mesh mesh { get => _mesh ??= new Mesh(); set => _mesh = value; }
		public Mesh sharedMesh { get => _mesh; set => _mesh = value; }
	}

	public class Renderer : Component
	{
		Material[] _materials = new Material[0];
		bool _blank;
		// a placeholder's renderer (a model the stand-in does not hold) has one blank material named like its object
		Material[] Materials
		{
			get
			{
				if (!_blank && _materials.Length == 0 && (object)_go != null && _go._placeholder) _materials = new[] { new Material((Shader)null) { name = _go.name } };
				_blank = true;
				return _materials;
			}
		}
		public bool enabled { get; set; } = true;
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }
		public Material sharedMaterial { get => Materials.Length > 0 ? _materials[0] : null; set => _materials = new[] { value }; }
		public Material[] sharedMaterials { get => Materials; set => _materials = value ?? new Material[0]; }
		public Material material
		{
			// Returns the shared material itself, unlike Unity, which gives the renderer its own
			// copy on first access.
			get { if (Materials.Length == 0 || _materials[0] == null) sharedMaterial = new Material((Shader)null); return _materials[0]; }
			set => sharedMaterial = value;
		}
		/// <summary>
		/// The same array as sharedMaterials here, unlike Unity, which gives the renderer its own
		/// copies.
		/// </summary>
		public Material[] materials { get => Materials; set => _materials = value ?? new Material[0]; }
		/// <summary>
		/// Zero size at the object's position, unlike Unity, which encloses the rendered mesh in
		/// world space.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer
	{
		public Transform[] bones { get; set; } = new Transform[0];
		public Mesh sharedMesh { get; set; }
	}
	public class LineRenderer : Renderer
	{
		public void SetPosition(int index, Vector3 position) { }
		public void SetVertexCount(int count) { }
		public void SetWidth(float start, float end) { }
		public void SetColors(Color start, Color end) { }
	}

	public class Camera : Behaviour
	{
		public static Camera main => mainCamera;
		public static Camera mainCamera
		{
			get
			{
				foreach (Object o in FindObjectsOfType(typeof(Camera))) { var c = (Camera)o; if (c.enabled && c.tag == "MainCamera") return c; }
				// a scene would hold a main camera: the stand-in makes one in the scene when asked
				return new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
			}
		}
		public static Camera[] allCameras
		{
			get { var l = new List<Camera>(); foreach (Object o in FindObjectsOfType(typeof(Camera))) if (((Camera)o).enabled) l.Add((Camera)o); return l.ToArray(); }
		}
		public float fieldOfView { get; set; } = 60f;
		public float fov { get => fieldOfView; set => fieldOfView = value; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public float near { get => nearClipPlane; set => nearClipPlane = value; }
		public float far { get => farClipPlane; set => farClipPlane = value; }
		public bool orthographic { get; set; }
		public bool isOrthoGraphic { get => orthographic; set => orthographic = value; }
		public float orthographicSize { get; set; } = 5f;
		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
		public int pixelWidth => (int)pixelRect.width;
		public int pixelHeight => (int)pixelRect.height;
		/// <summary>
		/// Setting aspect is ignored here, unlike Unity, where the set value overrides the ratio
		/// taken from the screen.
		/// </summary>
		public float aspect { get => pixelHeight == 0 ? 1 : (float)pixelWidth / pixelHeight; set { } }

		Matrix4x4 Projection()
		{
			float a = aspect;
			var m = new Matrix4x4();
			if (orthographic)
			{
				float s = orthographicSize;
				m.m00 = 1 / (s * a); m.m11 = 1 / s; m.m22 = -2 / (far - near); m.m23 = -(far + near) / (far - near); m.m33 = 1;
			}
			else
			{
				float f = 1 / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
				m.m00 = f / a; m.m11 = f; m.m22 = -(far + near) / (far - near); m.m23 = -2 * far * near / (far - near); m.m32 = -1;
			}
			return m;
		}
		Matrix4x4 View() => Matrix4x4.Scale(new Vector3(1, 1, -1)) * transform.worldToLocalMatrix;
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector4 c = Projection() * (View() * new Vector4(p.x, p.y, p.z, 1));
			float w = c.w == 0 ? 1 : c.w;
			Vector3 v = View().MultiplyPoint3x4(p);
			return new Vector3((c.x / w + 1) / 2, (c.y / w + 1) / 2, -v.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Matrix4x4 inv = (Projection() * View()).inverse;
			float nx = v.x * 2 - 1, ny = v.y * 2 - 1;
			Vector3 near = inv.MultiplyPoint(new Vector3(nx, ny, -1)), farP = inv.MultiplyPoint(new Vector3(nx, ny, 1));
			Vector3 dir = (farP - near).normalized;
			Vector3 fwd = transform.forward;
			if (orthographic) return near + dir * (v.z - nearClipPlane);
			float d = Vector3.Dot(dir, fwd);
			return transform.position + dir * (d == 0 ? v.z : v.z / d);
		}
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 a = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), b = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane + 1));
			return new Ray(a, b - a);
		}
		public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
	}

	public class Light : Behaviour { }
	public static class RenderSettings { public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1); }
	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
		public static void DrawTexture(Rect screenRect, Texture texture) { }
		public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { }
	}
	public static class Gizmos
	{
		public static Color color { get; set; }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		/// <summary>
		/// Always false, and Play does nothing here, unlike Unity, where the clip sounds and
		/// isPlaying reports it.
		/// </summary>
		public bool isPlaying => false;
		public void Play() { }
		public void Pause() { }
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode { get; set; }
		// the curves on the animated object itself: each drives a float field or property of one of its components
		internal readonly List<(Type type, string property, AnimationCurve curve)> _curves = new List<(Type, string, AnimationCurve)>();
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
		{
			if (curve != null && curve.keys.Length > 0) length = Math.Max(length, curve.keys[curve.keys.Length - 1].time);
			// Curves on child paths are dropped in this stub, unlike Unity, which animates the
			// child the path names.
			if (curve != null && string.IsNullOrEmpty(relativePath)) _curves.Add((type, propertyName, curve));
		}
	}
	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0; }
		public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
	}
	public class AnimationCurve
	{
		public Keyframe[] keys { get; set; }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
		// Hermite between the keys around the time, held at the first and last key outside them
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (time < keys[i].time)
				{
					Keyframe a = keys[i - 1], b = keys[i];
					float d = b.time - a.time, t = (time - a.time) / d, t2 = t * t, t3 = t2 * t;
					return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * d * a.outTangent + (3 * t2 - 2 * t3) * b.value + (t3 - t2) * d * b.inTangent;
				}
			return keys[keys.Length - 1].value;
		}
	}
	public class AnimationState
	{
		public AnimationClip clip { get; internal set; }
		public string name { get; internal set; }
		public float length => clip != null ? clip.length : 0;
		public float time { get; set; }
		/// <summary>
		/// Setting it leaves time unchanged here, unlike Unity, where the two move together.
		/// </summary>
		public float normalizedTime { get; set; }
		public float speed { get; set; } = 1;
		public WrapMode wrapMode { get; set; }
		public static implicit operator bool(AnimationState s) => s != null;
	}
	public class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> _states = new List<AnimationState>();
		// on a placeholder (a model the stand-in does not hold) the default clip exists, blank
		AnimationClip _clip;
		public AnimationClip clip
		{
			get { if ((object)_clip == null && (object)_go != null && _go._placeholder) _clip = new AnimationClip { name = _go.name, length = 1 }; return _clip; }
			set => _clip = value;
		}
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		// clips with curves play, and a placeholder's blank clips (a second long): the one playing, sampled each frame
		static readonly List<Animation> _playing = new List<Animation>();
		AnimationState _state;
		public bool isPlaying => _state != null;
		// on a placeholder (a model the stand-in does not hold) every clip asked for exists, blank
		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = _states.Find(x => x.name == name);
				if (s == null && (object)_go != null && _go._placeholder) { AddClip(new AnimationClip { name = name, length = 1 }, name); s = _states.Find(x => x.name == name); }
				return s;
			}
		}
		public void AddClip(AnimationClip clip, string newName)
		{
			_states.RemoveAll(s => s.name == newName);
			_states.Add(new AnimationState { clip = clip, name = newName, wrapMode = clip != null ? clip.wrapMode : WrapMode.Default });
		}
		/// <summary>
		/// Starts nothing in this stub, unlike Unity, which plays the default clip.
		/// </summary>
		public bool Play() => clip != null;
		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s != null && s.clip != null && (s.clip._curves.Count > 0 || _go._placeholder))
			{
				_state = s;
				s.time = 0;
				if (!_playing.Contains(this)) _playing.Add(this);
			}
			return s != null;
		}
		/// <summary>
		/// Switches at once with no blend, unlike Unity, which fades the clips over the given
		/// length.
		/// </summary>
		public void CrossFade(string animation) => Play(animation);
		public void CrossFade(string animation, float fadeLength) => Play(animation);
		public void Stop() { _state = null; }
		public void Stop(string name) { if (_state != null && _state.name == name) _state = null; }
		public bool IsPlaying(string name) => _state != null && _state.name == name;
		public IEnumerator GetEnumerator() => _states.ToArray().GetEnumerator();

		// after Update, as the engine samples animations: advances each playing clip and writes its curves
		internal static void Sample()
		{
			foreach (Animation a in _playing.ToArray())
			{
				AnimationState s = a._state;
				if (s == null || !a) { _playing.Remove(a); continue; }
				if (!a.enabled || !a.gameObject.activeInHierarchy) continue;
				s.time += Time.deltaTime * s.speed;
				WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : a.wrapMode;
				float t = s.time, length = s.length;
				bool end = mode != WrapMode.Loop && t >= length;
				if (mode == WrapMode.Loop) t = length > 0 ? t % length : 0;
				else if (t > length) t = length;
				s.normalizedTime = length > 0 ? t / length : 1;
				foreach (var c in s.clip._curves)
				{
					Component target = a.GetComponent(c.type);
					if (!target) continue;
					var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
					System.Reflection.FieldInfo f = c.type.GetField(c.property, flags);
					if (f != null) f.SetValue(target, c.curve.Evaluate(t));
					else c.type.GetProperty(c.property, flags)?.SetValue(target, c.curve.Evaluate(t));
				}
				// the end is seen for one frame (normalizedTime 1, still playing) before the clip stops
				if (end && mode != WrapMode.ClampForever && s.time - Time.deltaTime * s.speed >= length) { a._state = null; _playing.Remove(a); }
			}
		}
	}

	public class ParticleSystem : Component
	{
		public float startDelay { get; set; }
		public bool loop { get; set; }
		public bool isPlaying => false;
		public void Play() { }
		public void Play(bool withChildren) { }
		public void Stop() { }
		public void Clear() { }
		public bool IsAlive() => false;
		public bool IsAlive(bool withChildren) => false;
	}
	public class ParticleEmitter : Component { public bool emit { get; set; } }

	public class GUIText : Behaviour { public string text { get; set; } = ""; }
	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public bool HitTest(Vector3 screenPosition) => false;
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
		/// <summary>
		/// Always a miss here, unlike Unity, which tests the ray against this collider.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { hitInfo = default; return false; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		/// <summary>
		/// Ignores rotation, unlike Unity, whose bounds enclose the rotated box.
		/// </summary>
		public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
	}
	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public void AddForce(Vector3 force) { }
		public void AddForce(Vector3 force, ForceMode mode) { }
	}
	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Transform transform => collider != null ? collider.transform : null;
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}
	public static class Physics
	{
		public static float bounceThreshold { get; set; } = 2;
		public static float minPenetrationForPenalty { get; set; } = 0.01f;
		// a ray hits only the collider under the player's finger (Input.Press): the screen's layout is not known here
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { Collider c = Input.under; hitInfo = new RaycastHit { collider = c }; return c != null && c.enabled && c.gameObject.activeInHierarchy; }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) => Raycast(ray, out hitInfo);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) => Raycast(ray, out hitInfo);
		/// <summary>
		/// These overloads always miss here, unlike Unity, which casts them into the scene.
		/// </summary>
		public static bool Raycast(Ray ray, float distance) => false;
		public static bool Raycast(Vector3 origin, Vector3 direction) => false;
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) => false;
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { hitInfo = default; return false; }
	}
	public struct LayerMask
	{
		public int value { get; set; }
		/// <summary>
		/// Knows only these two names here, unlike Unity, which looks up every layer the project
		/// defines.
		/// </summary>
		public static int NameToLayer(string layerName) => layerName == "Default" ? 0 : layerName == "UI" ? 5 : -1;
		public static implicit operator int(LayerMask m) => m.value;
		public static implicit operator LayerMask(int v) => new LayerMask { value = v };
	}

	public class Event
	{
		/// <summary>
		/// One fixed object that never changes type in this stub, unlike Unity, which fills it per
		/// GUI event.
		/// </summary>
		public static Event current { get; } = new Event();
		public EventType type { get; set; } = EventType.Ignore;
		public Vector2 mousePosition { get; set; }
	}
	public class GUIStyleState { public Texture2D background { get; set; } public Color textColor { get; set; } }
	public class GUIStyle
	{
		public GUIStyle() { }
		public GUIStyleState normal { get; set; } = new GUIStyleState();
		public TextAnchor alignment { get; set; }
		public Font font { get; set; }
	}
	public class GUISkin : Object
	{
		public Font font { get; set; }
		public GUIStyle label { get; set; } = new GUIStyle();
		public GUIStyle button { get; set; } = new GUIStyle();
		public GUIStyle box { get; set; } = new GUIStyle();
		public GUIStyle textField { get; set; } = new GUIStyle();
	}
	public sealed class GUILayoutOption { }
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin { get; set; } = new GUISkin();
		public static Color color { get; set; } = Color.white;
		public static int depth { get; set; }
		/// <summary>
		/// Never reports a click here, unlike Unity, which returns true when the button is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) => false;
		public static bool Button(Rect position, string text, GUIStyle style) => false;
		public static bool Button(Rect position, Texture image) => false;
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
		public static void Label(Rect position, Texture image) { }
		public static void Label(Rect position, Texture image, GUIStyle style) { }
		public static string TextField(Rect position, string text) => text;
		public static string TextField(Rect position, string text, int maxLength) => text;
		public static bool Toggle(Rect position, bool value, string text) => value;
		/// <summary>
		/// Never calls func in this stub, unlike Unity, which calls it to draw the window's
		/// contents.
		/// </summary>
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) => clientRect;
		public static void DragWindow() { }
		public static void DragWindow(Rect position) { }
		public static void FocusControl(string name) { }
		public static void SetNextControlName(string name) { }
	}
	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) => new GUILayoutOption();
		public static GUILayoutOption Height(float height) => new GUILayoutOption();
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void Box(string text, params GUILayoutOption[] options) { }
		public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static void Box(Texture image, params GUILayoutOption[] options) { }
		public static bool Button(string text, params GUILayoutOption[] options) => false;
		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => false;
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
		public static void Label(Texture image, params GUILayoutOption[] options) { }
		public static string TextField(string text, params GUILayoutOption[] options) => text;
		public static string TextField(string text, int maxLength, params GUILayoutOption[] options) => text;
		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) => text;
		public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => value;
	}

	public struct NetworkViewID
	{
		internal int _id;
		public static NetworkViewID unassigned => default;
		public static bool operator ==(NetworkViewID a, NetworkViewID b) => a._id == b._id;
		public static bool operator !=(NetworkViewID a, NetworkViewID b) => a._id != b._id;
		public override bool Equals(object o) => o is NetworkViewID v && v._id == _id;
		public override int GetHashCode() => _id;
		public override string ToString() => "ViewID " + _id;
	}
	public struct NetworkPlayer
	{
		public string guid => "0";
		public string ipAddress => "127.0.0.1";
		public int port => 0;
		/// <summary>
		/// Any two players compare equal here, unlike Unity, which tells them apart.
		/// </summary>
		public static bool operator ==(NetworkPlayer a, NetworkPlayer b) => true;
		public static bool operator !=(NetworkPlayer a, NetworkPlayer b) => false;
		public override bool Equals(object o) => o is NetworkPlayer;
		public override int GetHashCode() => 0;
	}
	public static class Network
	{
		static int _views;
		public static string natFacilitatorIP { get; set; } = "";
		public static int natFacilitatorPort { get; set; }
		public static NetworkLogLevel logLevel { get; set; }
		public static NetworkPeerType peerType => NetworkPeerType.Disconnected;
		public static bool isServer => false;
		public static NetworkPlayer player => default;
		public static NetworkPlayer[] connections => new NetworkPlayer[0];
		public static bool HavePublicAddress() => false;
		/// <summary>
		/// Always fails here, unlike Unity, which tries to open a server.
		/// </summary>
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) => NetworkConnectionError.CreateSocketOrThreadFailure;
		public static NetworkConnectionError Connect(string guid) => NetworkConnectionError.ConnectionFailed;
		public static NetworkConnectionError Connect(string ip, int remotePort) => NetworkConnectionError.ConnectionFailed;
		public static void Disconnect() { }
		public static NetworkViewID AllocateViewID() => new NetworkViewID { _id = ++_views };
	}
	public class NetworkView : Behaviour
	{
		public NetworkViewID viewID { get; set; }
		public void RPC(string name, RPCMode mode, params object[] args) { }
		public void RPC(string name, NetworkPlayer target, params object[] args) { }
	}

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8, Ignore = 11, Used = 12 }
	public enum RPCMode { Server = 0, Others = 1, OthersBuffered = 5, All = 2, AllBuffered = 6 }
	public enum NetworkConnectionError { NoError = 0, CreateSocketOrThreadFailure = -2, ConnectionFailed = 15 }
	public enum NetworkDisconnection { LostConnection = 20, Disconnected = 19 }
	public enum NetworkLogLevel { Off = 0, Informational = 1, Full = 3 }
	public enum NetworkPeerType { Disconnected = 0, Server = 1, Client = 2, Connecting = 3 }
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}

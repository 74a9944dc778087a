// Stand-in for the Unity engine: Object, GameObject, Component, Transform, Behaviour and MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		static int _lastId;
		internal int _id = Interlocked.Increment(ref _lastId);
		internal bool _destroyed;
		string _name = "";
		public virtual string name { get => _name; set => _name = value; }
		public HideFlags hideFlags { get; set; }
		public int GetInstanceID() => _id;
		internal virtual Object CloneAsset() { var o = (Object)MemberwiseClone(); o._id = Interlocked.Increment(ref _lastId); return o; }

		static bool Alive(Object o) => (object)o != null && !o._destroyed;
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null) return !Alive(b);
			if ((object)b == null) return !Alive(a);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => o is Object x ? this == x : o == null && !Alive(this);
		public override int GetHashCode() => _id;
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if ((object)obj != null) PlayerLoop.DestroyLater(obj, t); }
		public static void DestroyObject(Object obj) => Destroy(obj, 0f);
		public static void DestroyObject(Object obj, float t) => Destroy(obj, t);
		public static void DestroyImmediate(Object obj) => DestroyImmediate(obj, false);
		/// <summary>
		/// allowDestroyingAssets is ignored in this stub, unlike Unity, which refuses to destroy an
		/// asset unless it is true. Any object is destroyed at once.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { if ((object)obj != null) PlayerLoop.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// The mark goes on the root of the hierarchy in this stub, unlike Unity, which applies
			// DontDestroyOnLoad only to root GameObjects and warns for a child. Here a child keeps
			// its whole tree alive across level loads.
			if ((object)go != null) go.transform.root.gameObject._keep = true;
		}
		public static Object Instantiate(Object original) => PlayerLoop.Clone(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => PlayerLoop.Clone(original, position, rotation);
		public static Object FindObjectOfType(Type type) { var a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static Object[] FindObjectsOfType(Type type) => PlayerLoop.FindObjects(type, false);
	}

	public class Component : Object
	{
		internal GameObject _go;
		public GameObject gameObject => _go;
		public Transform transform => _go?.transform;
		public override string name { get => (object)_go != null ? _go.name : base.name; set { if ((object)_go != null) _go.name = value; else base.name = value; } }
		public string tag { get => _go.tag; set => _go.tag = value; }
		public bool active { get => _go.active; set => _go.active = value; }
		public Renderer renderer => _go.renderer;
		public Collider collider => _go.collider;
		public Camera camera => _go.camera;
		public Animation animation => _go.animation;
		public Rigidbody rigidbody => _go.rigidbody;
		public ParticleSystem particleSystem => _go.particleSystem;
		public T GetComponent<T>() => _go.GetComponent<T>();
		public Component GetComponent(Type type) => _go.GetComponent(type);
		public Component GetComponent(string type) => _go.GetComponent(type);
		public T[] GetComponents<T>() => _go.GetComponents<T>();
		public Component[] GetComponents(Type type) => _go.GetComponents(type);
		public T GetComponentInChildren<T>() => _go.GetComponentInChildren<T>();
		public Component GetComponentInChildren(Type type) => _go.GetComponentInChildren(type);
		public T[] GetComponentsInChildren<T>() => _go.GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => _go.GetComponentsInChildren<T>(includeInactive);
		public Component[] GetComponentsInChildren(Type type) => _go.GetComponentsInChildren(type, false);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) => _go.GetComponentsInChildren(type, includeInactive);
		public void SendMessage(string methodName) => _go.SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => _go.SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => _go.SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options) => _go.SendMessage(methodName, value, options);
		public void BroadcastMessage(string methodName) => _go.BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, object value) => _go.BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options) => _go.BroadcastMessage(methodName, value, options);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => _go.BroadcastMessage(methodName, null, options);
	}

	public class Behaviour : Component
	{
		internal bool _enabled = true;
		public bool enabled
		{
			get => _enabled;
			set { if (_enabled == value) return; _enabled = value; if (this is MonoBehaviour mb) PlayerLoop.EnabledChanged(mb); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _awoken, _started, _onEnabled;
		public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object r = PlayerLoop.Call(this, methodName, value, true, false);
			return r is IEnumerator e ? PlayerLoop.StartCoroutine(this, e, methodName) : null;
		}
		public void StopCoroutine(string methodName) => PlayerLoop.StopCoroutines(this, c => c._name == methodName);
		public void StopCoroutine(IEnumerator routine) => PlayerLoop.StopCoroutines(this, c => c._routine == routine);
		public void StopCoroutine(Coroutine routine) => PlayerLoop.StopCoroutines(this, c => c == routine);
		public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this, c => true);
		public void Invoke(string methodName, float time) => PlayerLoop.AddInvoke(this, methodName, time, -1);
		public void InvokeRepeating(string methodName, float time, float repeatRate) => PlayerLoop.AddInvoke(this, methodName, time, repeatRate);
		public void CancelInvoke() => PlayerLoop.CancelInvokes(this, null);
		public void CancelInvoke(string methodName) => PlayerLoop.CancelInvokes(this, methodName);
		public bool IsInvoking() => PlayerLoop.IsInvoking(this, null);
		public bool IsInvoking(string methodName) => PlayerLoop.IsInvoking(this, methodName);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> _components = new List<Component>();
		internal bool _activeSelf = true, _template, _placeholder, _keep, _scene;
		Transform _transform;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			_transform = new Transform();
			PlayerLoop.Attach(this, _transform, 0);
			PlayerLoop.Register(this);
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform => _transform;
		public GameObject gameObject => this;
		public bool activeSelf => _activeSelf;
		public bool activeInHierarchy => _activeSelf && ((object)_transform._parent == null || _transform._parent._go.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value)
		{
			if (_activeSelf == value) return;
			bool was = activeInHierarchy;
			_activeSelf = value;
			if (was != activeInHierarchy) PlayerLoop.ActiveChanged(this, !was);
		}
		public void SetActiveRecursively(bool state)
		{
			foreach (Transform t in _transform._children.ToArray()) t._go.SetActiveRecursively(state);
			SetActive(state);
		}

		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Camera camera => GetComponent<Camera>();
		public Animation animation => GetComponent<Animation>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type componentType) => PlayerLoop.AddNew(this, componentType, 0);
		public Component AddComponent(string className)
		{
			Type t = PlayerLoop.FindType(className);
			if (t == null) { Debug.LogError("AddComponent: no script named " + className); return null; }
			return AddComponent(t);
		}

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
		public Component GetComponent(Type type)
		{
			foreach (Component c in _components) if (type.IsInstanceOfType(c) && !c._destroyed) return c;
			// A placeholder that lacks a non-abstract component type is given a new one in this
			// stub, unlike Unity, which returns null. Asking a placeholder for a Rigidbody it
			// lacks therefore adds a Rigidbody.
			if (_placeholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !_destroyed)
				return PlayerLoop.AddNew(this, type, 5);
			return null;
		}
		public Component GetComponent(string type)
		{
			Type t = PlayerLoop.FindType(type);
			return t == null ? null : GetComponent(t);
		}
		public T[] GetComponents<T>() => Cast<T>(GetComponents(typeof(T)));
		public Component[] GetComponents(Type type)
		{
			var l = new List<Component>();
			foreach (Component c in _components) if (type.IsInstanceOfType(c) && !c._destroyed) l.Add(c);
			return l.ToArray();
		}
		public T GetComponentInChildren<T>() => (T)(object)GetComponentInChildren(typeof(T));
		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy) return null;
			var l = new List<Component>();
			Collect(type, false, l);
			// asked for one T, a placeholder holds one, as by GetComponent (the prefab's child would)
			return l.Count > 0 ? l[0] : GetComponent(type);
		}
		// a placeholder holding no engine component T in its hierarchy stands for art that would hold one (a model's
		// Animation, Renderer...): it is given a T, as by GetComponent
		Component Blank(Type type) => _placeholder && type.Assembly == typeof(Object).Assembly && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !_destroyed ? PlayerLoop.AddNew(this, type, 3) : null;
		public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
		public T[] GetComponentsInChildren<T>(bool includeInactive) => Cast<T>(GetComponentsInChildren(typeof(T), includeInactive));
		public Component[] GetComponentsInChildren(Type type) => GetComponentsInChildren(type, false);
		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			var l = new List<Component>();
			Collect(type, includeInactive, l);
			if (l.Count == 0 && (includeInactive || activeInHierarchy) && Blank(type) is Component c) l.Add(c);
			return l.ToArray();
		}
		void Collect(Type type, bool includeInactive, List<Component> l)
		{
			if (!includeInactive && !_activeSelf) return;
			foreach (Component c in _components) if (type.IsInstanceOfType(c) && !c._destroyed) l.Add(c);
			foreach (Transform t in _transform._children) t._go.Collect(type, includeInactive, l);
		}
		static T[] Cast<T>(Component[] a)
		{
			var r = new T[a.Length];
			for (int i = 0; i < a.Length; i++) r[i] = (T)(object)a[i];
			return r;
		}

		public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool found = false;
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour mb && !mb._destroyed && PlayerLoop.Call(mb, methodName, value, true, true) != PlayerLoop.NoMethod) found = true;
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			SendMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
			foreach (Transform t in _transform._children.ToArray()) t._go.BroadcastMessage(methodName, value, SendMessageOptions.DontRequireReceiver);
		}

		public static GameObject Find(string name) => PlayerLoop.FindGameObject(name);
		public static GameObject FindGameObjectWithTag(string tag)
		{
			var a = FindGameObjectsWithTag(tag);
			return a.Length > 0 ? a[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var l = new List<GameObject>();
			foreach (GameObject g in PlayerLoop.Live()) if (g.tag == tag) l.Add(g);
			return l.ToArray();
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform _parent;
		internal readonly List<Transform> _children = new List<Transform>();
		Vector3 _lp = Vector3.zero, _ls = Vector3.one;
		Quaternion _lr = Quaternion.identity;

		public Vector3 localPosition { get => _lp; set => _lp = value; }
		public Quaternion localRotation { get => _lr; set => _lr = value; }
		public Vector3 localScale { get => _ls; set => _ls = value; }
		public Vector3 localEulerAngles { get => _lr.eulerAngles; set => _lr = Quaternion.Euler(value); }
		public Transform parent { get => _parent; set => SetParent(value, true); }
		public void SetParent(Transform p) => SetParent(p, true);
		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == _parent) return;
			for (Transform t = p; (object)t != null; t = t._parent)
				if (t == this) { Debug.LogError("SetParent: a transform cannot be its own ancestor"); return; }
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			bool was = _go.activeInHierarchy;
			_parent?._children.Remove(this);
			_parent = p;
			p?._children.Add(this);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = (object)p == null ? Vector3.one : p.lossyScale;
				_ls = new Vector3(ps.x != 0 ? ws.x / ps.x : ws.x, ps.y != 0 ? ws.y / ps.y : ws.y, ps.z != 0 ? ws.z / ps.z : ws.z);
			}
			if (was != _go.activeInHierarchy) PlayerLoop.ActiveChanged(_go, !was);
		}
		public Transform root => (object)_parent == null ? this : _parent.root;
		public int childCount => _children.Count;
		public Transform GetChild(int index) => _children[index];
		public Transform FindChild(string name) => Find(name);
		public Transform Find(string name)
		{
			Transform cur = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0) continue;
				Transform next = null;
				foreach (Transform c in cur._children) if (c.name == part && !c._destroyed) { next = c; break; }
				// a scene's or prefab's object (a placeholder) stands for its children too: a missing one is a blank
				// placeholder, but for an object made at run time (a clone, or one named as the prefab it is made from) that it would not hold
				if ((object)next == null && (cur._go._scene || cur._go._placeholder) && !part.EndsWith("(Clone)") && !PlayerLoop.IsPrefabName(part) && !cur._go._destroyed)
				{
					var g = new GameObject(part) { _placeholder = true };
					g.transform._parent = cur;
					cur._children.Add(g.transform);
					next = g.transform;
				}
				if ((object)next == null) return null;
				cur = next;
			}
			return cur;
		}
		public IEnumerator GetEnumerator() => _children.ToArray().GetEnumerator();

		public Matrix4x4 localToWorldMatrix
		{
			get { var m = Matrix4x4.TRS(_lp, _lr, _ls); return (object)_parent == null ? m : _parent.localToWorldMatrix * m; }
		}
		public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;
		public Vector3 position
		{
			get => (object)_parent == null ? _lp : _parent.localToWorldMatrix.MultiplyPoint3x4(_lp);
			set => _lp = (object)_parent == null ? value : _parent.worldToLocalMatrix.MultiplyPoint3x4(value);
		}
		public Quaternion rotation
		{
			get => (object)_parent == null ? _lr : _parent.rotation * _lr;
			set => _lr = (object)_parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
		}
		public Vector3 lossyScale => (object)_parent == null ? _ls : Vector3.Scale(_parent.lossyScale, _ls);
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public Vector3 TransformPoint(Vector3 p) => localToWorldMatrix.MultiplyPoint3x4(p);
		public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
		public Vector3 InverseTransformPoint(Vector3 p) => worldToLocalMatrix.MultiplyPoint3x4(p);
		public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));
		public Vector3 TransformDirection(Vector3 d) => rotation * d;
		public void Translate(Vector3 t) => Translate(t, Space.Self);
		public void Translate(Vector3 t, Space relativeTo) => position += relativeTo == Space.World ? t : TransformDirection(t);
		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z), Space.Self);
		public void Translate(float x, float y, float z, Space relativeTo) => Translate(new Vector3(x, y, z), relativeTo);
		public void Rotate(Vector3 euler) => Rotate(euler, Space.Self);
		public void Rotate(Vector3 euler, Space relativeTo) => Turn(Quaternion.Euler(euler), relativeTo);
		public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z), Space.Self);
		public void Rotate(float x, float y, float z, Space relativeTo) => Rotate(new Vector3(x, y, z), relativeTo);
		public void Rotate(Vector3 axis, float angle) => Turn(Quaternion.AngleAxis(angle, axis), Space.Self);
		public void Rotate(Vector3 axis, float angle, Space relativeTo) => Turn(Quaternion.AngleAxis(angle, axis), relativeTo);
		void Turn(Quaternion q, Space s) { if (s == Space.Self) _lr = _lr * q; else rotation = q * rotation; }
		public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
		public void LookAt(Transform target, Vector3 worldUp) => LookAt(target.position, worldUp);
		public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
		}
	}
}

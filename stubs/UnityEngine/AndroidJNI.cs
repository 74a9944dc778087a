// Stand-in for the Unity engine: AndroidJNI and AndroidJavaClass, a handle table whose static calls go to the platform stand-in registered for a Java class.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct jvalue
	{
		public bool z;
		public sbyte b;
		public char c;
		public short s;
		public int i;
		public long j;
		public float f;
		public double d;
		public IntPtr l;
	}

	public static class AndroidJNIHelper
	{
		public static bool debug { get; set; }
	}

	public static class AndroidJNI
	{
		sealed class JClass { public string name; public Func<string, object[], object> call; }
		sealed class JMethod { public JClass cls; public string name, sig; }

		static readonly object _lock = new object();
		static readonly Dictionary<long, object> _handles = new Dictionary<long, object>();
		static readonly Dictionary<string, JClass> _classes = new Dictionary<string, JClass>();
		static long _next;

		// stand-in only: a platform stand-in answers the static methods of a Java class
		public static void RegisterClass(string className, Func<string, object[], object> staticCall)
		{
			lock (_lock) _classes[className.Replace('.', '/')] = new JClass { name = className, call = staticCall };
		}

		static IntPtr New(object o)
		{
			if (o == null) return IntPtr.Zero;
			lock (_lock) { _handles[++_next] = o; return new IntPtr(_next); }
		}
		static object Get(IntPtr h)
		{
			lock (_lock) return h != IntPtr.Zero && _handles.TryGetValue(h.ToInt64(), out object o) ? o : null;
		}

		public static IntPtr FindClass(string name)
		{
			JClass c;
			lock (_lock)
				if (!_classes.TryGetValue(name.Replace('.', '/'), out c))
					c = new JClass { name = name, call = (m, a) => null };
			return New(c);
		}
		public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig) =>
			Get(clazz) is JClass c ? New(new JMethod { cls = c, name = name, sig = sig }) : IntPtr.Zero;
		/// <summary>
		/// Returns the same handle in this stub, instead of creating a separate global reference as
		/// JNI does.
		/// </summary>
		public static IntPtr NewGlobalRef(IntPtr obj) => obj;
		public static void DeleteGlobalRef(IntPtr obj) => DeleteLocalRef(obj);
		// a class stays loaded for the life of the process, so its handle stays valid
		public static void DeleteLocalRef(IntPtr obj) { lock (_lock) if (!(Get(obj) is JClass)) _handles.Remove(obj.ToInt64()); }
		/// <summary>
		/// No local frame is created in this stub, so PopLocalFrame frees nothing.
		/// </summary>
		public static int PushLocalFrame(int capacity) => 0;
		public static IntPtr PopLocalFrame(IntPtr result) => result;
		public static IntPtr NewStringUTF(string bytes) => New(bytes ?? "");
		public static string GetStringUTFChars(IntPtr str) => Get(str) as string;
		public static IntPtr ToLongArray(long[] array) => New(array == null ? null : (long[])array.Clone());
		public static int GetArrayLength(IntPtr array) => Get(array) is Array a ? a.Length : 0;
		public static int GetIntArrayElement(IntPtr array, int index) => ((int[])Get(array))[index];
		public static long GetLongArrayElement(IntPtr array, int index) => ((long[])Get(array))[index];

		static object Call(IntPtr clazz, IntPtr methodID, jvalue[] args)
		{
			if (!(Get(methodID) is JMethod m)) return null;
			var list = new List<object>();
			string sig = m.sig;
			int p = sig.IndexOf('(') + 1, n = 0;
			while (p < sig.Length && sig[p] != ')')
			{
				int start = p;
				while (sig[p] == '[') p++;
				if (sig[p] == 'L') p = sig.IndexOf(';', p);
				string t = sig.Substring(start, p - start + 1);
				p++;
				jvalue v = args != null && n < args.Length ? args[n] : default;
				n++;
				switch (t)
				{
					case "I": list.Add(v.i); break;
					case "J": list.Add(v.j); break;
					case "Z": list.Add(v.z); break;
					case "D": list.Add(v.d); break;
					case "F": list.Add(v.f); break;
					case "S": list.Add(v.s); break;
					case "B": list.Add(v.b); break;
					case "C": list.Add(v.c); break;
					default: list.Add(Get(v.l)); break;
				}
			}
			return m.cls.call(m.name, list.ToArray());
		}

		internal static object Invoke(IntPtr clazz, string name, object[] args) => Get(clazz) is JClass c ? c.call(name, args ?? new object[0]) : null;

		public static void CallStaticVoidMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) => Call(clazz, methodID, args);
		public static int CallStaticIntMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) => Call(clazz, methodID, args) is object r ? Convert.ToInt32(r) : 0;
		public static IntPtr CallStaticObjectMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) => New(Call(clazz, methodID, args));
	}

	public class AndroidJavaObject : IDisposable
	{
		internal IntPtr _class;
		/// <summary>
		/// Releases nothing in this stub, unlike Unity, whose Dispose frees the Java reference.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { _class = AndroidJNI.FindClass(className); }
		public void CallStatic(string methodName, params object[] args) => AndroidJNI.Invoke(_class, methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) => AndroidJNI.Invoke(_class, methodName, args) is T r ? r : default;
	}
}

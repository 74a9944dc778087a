// Stand-in for the Caramel SDK's MonoBehaviour base (CaramelBehaviour) of the game's CaramelController:
// handler registration helpers, updaters, message protocol helpers and logging.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using UnityEngine;
using XDR;
using XLO.Client;

public class CaramelBehaviour : MonoBehaviour {
    public static Caramel caramel { get { return Caramel.instance; } }
    public static CaramelController controller { get { return Caramel.instance.controller; } }

    public static void LOG(int level, string format, params object[] args) {
        string log = args == null || args.Length == 0 ? format : string.Format(format, args);
        caramel.OnLog(level, log);
    }

    // wrappers made by FlavorHandler / TimedUpdater / OnetimeUpdater / MessageHandler; RemoveHandler and
    // RemoveHandlers also find a wrapped delegate by the delegate it wraps
    interface IWrapper {
        Delegate inner { get; }
        object target { get; }
    }

    class FlavorFilter : IWrapper {
        public Caramel.Handler<Flavor> _handler;
        public string _kind;
        public Delegate inner { get { return _handler; } }
        public object target { get { return _handler.Target; } }
        public void Call(Flavor flavor) { if (flavor.kind == _kind) _handler(flavor); }
    }

    static readonly Stopwatch _clock = Stopwatch.StartNew();

    class Timed : IWrapper {
        public Caramel.Handler _handler;
        public double _interval;
        public double _next;
        public Delegate inner { get { return _handler; } }
        public object target { get { return _handler.Target; } }
        public void Call() {
            double now = _clock.Elapsed.TotalSeconds;
            if (now < _next) return;
            _next = now + _interval;
            _handler();
        }
    }

    class Once : IWrapper {
        public Caramel.Handler _handler;
        public Delegate inner { get { return _handler; } }
        public object target { get { return _handler.Target; } }
        public void Call() {
            Caramel c = caramel;
            c.OnUpdate = Strip(c.OnUpdate, d => d.Target == this, Idle);
            _handler();
        }
    }

    class MessageCall : IWrapper {
        public object _target;
        public MethodInfo _method;
        public Type _type;
        public Delegate inner { get { return null; } }
        public object target { get { return _target; } }
        public void Call(IMessage[] messages) {
            foreach (IMessage message in messages) {
                if (_type.IsInstanceOfType(message)) _method.Invoke(_target, new object[] { message });
            }
        }
    }

    static void Idle() { }

    static T Strip<T>(T handler, Predicate<Delegate> match, T idle) where T : Delegate {
        if (handler == null) return idle;
        Delegate result = null;
        foreach (Delegate d in handler.GetInvocationList()) {
            if (!match(d)) result = Delegate.Combine(result, d);
        }
        return (T)result ?? idle;
    }

    static bool Matches(Delegate d, Delegate h) {
        if (d.Equals(h)) return true;
        IWrapper w = d.Target as IWrapper;
        return w != null && w.inner != null && w.inner.Equals(h);
    }

    static bool Targets(Delegate d, object target) {
        if (d.Target == target) return true;
        IWrapper w = d.Target as IWrapper;
        return w != null && w.target == target;
    }

    public static void AddHandler(ref Caramel.Handler handler, Caramel.Handler h) { handler += h; }
    public static void AddHandler<T>(ref Caramel.Handler<T> handler, Caramel.Handler<T> h) { handler += h; }
    public static void AddHandler<T1, T2>(ref Caramel.Handler<T1, T2> handler, Caramel.Handler<T1, T2> h) { handler += h; }

    public static void RemoveHandler(ref Caramel.Handler handler, Caramel.Handler h) {
        handler = Strip(handler, d => Matches(d, h), delegate { });
    }

    public static void RemoveHandler<T>(ref Caramel.Handler<T> handler, Caramel.Handler<T> h) {
        handler = Strip(handler, d => Matches(d, h), delegate { });
    }

    public static void RemoveHandler<T1, T2>(ref Caramel.Handler<T1, T2> handler, Caramel.Handler<T1, T2> h) {
        handler = Strip(handler, d => Matches(d, h), delegate { });
    }

    public static void RemoveHandlers<T>(ref Caramel.Handler<T> handler, object target) {
        handler = Strip(handler, d => Targets(d, target), delegate { });
    }

    public static void FlavorHandler(ref Caramel.Handler<Flavor> handler, Caramel.Handler<Flavor> h, string kind) {
        handler += new FlavorFilter { _handler = h, _kind = kind }.Call;
    }

    // calls target.method(T) for each received message of the method's parameter type
    public void MessageHandler(ref Caramel.Handler<IMessage[]> handler, object target, string method) {
        MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (info == null || info.GetParameters().Length != 1) return;
        handler += new MessageCall { _target = target, _method = info, _type = info.GetParameters()[0].ParameterType }.Call;
    }

    // repeats h through OnUpdate every `seconds` until RemoveHandler(ref caramel.OnUpdate, h)
    public static void TimedUpdater(Caramel.Handler h, float seconds) {
        Caramel c = caramel;
        c.OnUpdate = Strip(c.OnUpdate, d => Matches(d, h), Idle);
        c.OnUpdate += new Timed { _handler = h, _interval = seconds, _next = 0 }.Call;
    }

    // runs h once on the next OnUpdate
    public static void OnetimeUpdater(Caramel.Handler h) {
        caramel.OnUpdate += new Once { _handler = h }.Call;
    }

    public void AddProtocol(Type type) {
        if (!Wire.Register(type)) {
            foreach (Type nested in type.GetNestedTypes()) {
                Wire.Register(nested);
            }
        }
    }

    public static byte[] SaveMessages(IMessage[] messages) {
        return Wire.SaveMessages(messages);
    }

    // a new T with its public fields set from name/value pairs
    public static T MakeMessage<T>(params object[] fieldValues) where T : IMessage, new() {
        T message = new T();
        for (int i = 0; i + 1 < fieldValues.Length; i += 2) {
            FieldInfo field = typeof(T).GetField((string)fieldValues[i], BindingFlags.Instance | BindingFlags.Public);
            if (field == null) {
                LOG(1, "MakeMessage,{0} has no field {1}", typeof(T).Name, fieldValues[i]);
                continue;
            }
            object value = fieldValues[i + 1];
            if (value != null && !field.FieldType.IsInstanceOfType(value) && value is IConvertible) {
                value = Convert.ChangeType(value, field.FieldType);
            }
            field.SetValue(message, value);
        }
        return message;
    }

    public static void PrintPath() {
        UnityEngine.Debug.Log("dataPath=" + Application.dataPath + ",persistentDataPath=" + Application.persistentDataPath + ",temporaryCachePath=" + Application.temporaryCachePath);
    }

    public static void PrintSystemInfo() {
        UnityEngine.Debug.Log("operatingSystem=" + SystemInfo.operatingSystem + ",deviceModel=" + SystemInfo.deviceModel);
    }
}

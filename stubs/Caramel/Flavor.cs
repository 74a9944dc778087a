// Stand-in for the Caramel SDK's flavors: Flavor (a named state with a bag of values), Flavor.Ingredient,
// FlavorMessage (a flavor sent as a message) and MismatchingFlavors (which flavors exclude which).
using System;
using System.Collections.Generic;
using System.IO;
using XDR;

public class Flavor {
    public class Ingredient {
        public object _object;

        public Ingredient(object value) { _object = value; }

        public override string ToString() { return _object != null ? _object.ToString() : "null"; }

        static Ingredient Of(object value) { return new Ingredient(value); }

        public static implicit operator Ingredient(bool v) { return Of(v); }
        public static implicit operator Ingredient(int v) { return Of(v); }
        public static implicit operator Ingredient(uint v) { return Of(v); }
        public static implicit operator Ingredient(long v) { return Of(v); }
        public static implicit operator Ingredient(ulong v) { return Of(v); }
        public static implicit operator Ingredient(float v) { return Of(v); }
        public static implicit operator Ingredient(string v) { return Of(v); }
        public static implicit operator Ingredient(Array v) { return Of(v); }
        public static implicit operator Ingredient(Caramel.Error v) { return Of(v); }

        static bool Has(Ingredient i) { return i != null && i._object != null; }

        public static explicit operator bool(Ingredient i) { return Has(i) && Convert.ToBoolean(i._object); }
        public static explicit operator int(Ingredient i) { return Has(i) ? Convert.ToInt32(i._object) : 0; }
        public static explicit operator uint(Ingredient i) { return Has(i) ? Convert.ToUInt32(i._object) : 0; }
        public static explicit operator long(Ingredient i) { return Has(i) ? Convert.ToInt64(i._object) : 0; }
        public static explicit operator ulong(Ingredient i) { return Has(i) ? Convert.ToUInt64(i._object) : 0; }
        public static explicit operator float(Ingredient i) { return Has(i) ? Convert.ToSingle(i._object) : 0; }
        public static explicit operator string(Ingredient i) { return Has(i) ? i._object.ToString() : null; }
        public static explicit operator ulong[](Ingredient i) { return Has(i) ? (ulong[])i._object : null; }
        public static explicit operator float[](Ingredient i) { return Has(i) ? (float[])i._object : null; }
        public static explicit operator Caramel.Error(Ingredient i) { return Has(i) ? (Caramel.Error)Convert.ToInt32(i._object) : Caramel.Error.None; }
    }

    public string kind;
    public bool gone;
    public bool hidden;
    public bool active;
    public Dictionary<string, Ingredient> ingredients = new Dictionary<string, Ingredient>();

    public Flavor() : this(string.Empty) { }

    public Flavor(string kind) { this.kind = kind; }

    public Flavor(string kind, params object[] keyValues) : this(kind) {
        for (int i = 0; i + 1 < keyValues.Length; i += 2) {
            object value = keyValues[i + 1];
            ingredients[(string)keyValues[i]] = value as Ingredient ?? new Ingredient(value);
        }
    }

    // a missing key reads as null
    public Ingredient this[string key] {
        get {
            Ingredient value;
            ingredients.TryGetValue(key, out value);
            return value;
        }
        set { ingredients[key] = value; }
    }

    public void AddIngredients(Dictionary<string, Ingredient> more) {
        if (more == null) return;
        foreach (KeyValuePair<string, Ingredient> pair in more) {
            ingredients[pair.Key] = pair.Value;
        }
    }

    public T Get<T>(string key) {
        Ingredient i = this[key];
        return i != null && i._object is T ? (T)i._object : default(T);
    }

    public void Set<T>(string key, T value) {
        ingredients[key] = new Ingredient(value);
    }

    // recipes: parallel arrays under several keys, one element per entry
    Array Items(string key, Type element) {
        Array a = this[key] != null ? this[key]._object as Array : null;
        return a ?? Array.CreateInstance(element, 0);
    }

    void Append(string key, object value) {
        Array a = Items(key, value.GetType());
        Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length + 1);
        Array.Copy(a, b, a.Length);
        b.SetValue(value, a.Length);
        this[key] = b;
    }

    public void NewRecipe(string key, object value) {
        Append(key, value);
    }

    public void NewRecipe(string key, object value, string key2, object value2) {
        Append(key, value);
        Append(key2, value2);
    }

    // sets value2 for the entry whose key equals value, or adds a new entry
    public void AddRecipe(string key, object value, string key2, object value2) {
        int index = Array.IndexOf(Items(key, value.GetType()), value);
        if (index < 0) {
            NewRecipe(key, value, key2, value2);
        } else {
            Items(key2, value2.GetType()).SetValue(value2, index);
        }
    }

    public void RemoveRecipe(string key, object value) {
        RemoveRecipe(key, value, null);
    }

    public void RemoveRecipe(string key, object value, string key2) {
        Array a = Items(key, value.GetType());
        int index = Array.IndexOf(a, value);
        if (index < 0) return;
        this[key] = Without(a, index);
        if (key2 != null && this[key2] != null && this[key2]._object is Array) {
            this[key2] = Without((Array)this[key2]._object, index);
        }
    }

    static Array Without(Array a, int index) {
        Array b = Array.CreateInstance(a.GetType().GetElementType(), a.Length - 1);
        Array.Copy(a, 0, b, 0, index);
        Array.Copy(a, index + 1, b, index, a.Length - index - 1);
        return b;
    }

    // binary form: kind, count, then per ingredient key, type code, value
    public void Save(BinaryWriter writer) {
        writer.Write(kind ?? string.Empty);
        writer.Write(ingredients.Count);
        foreach (KeyValuePair<string, Ingredient> pair in ingredients) {
            writer.Write(pair.Key);
            object v = pair.Value != null ? pair.Value._object : null;
            if (v is bool) { writer.Write((byte)1); writer.Write((bool)v); }
            else if (v is int) { writer.Write((byte)2); writer.Write((int)v); }
            else if (v is uint) { writer.Write((byte)3); writer.Write((uint)v); }
            else if (v is long) { writer.Write((byte)4); writer.Write((long)v); }
            else if (v is ulong) { writer.Write((byte)5); writer.Write((ulong)v); }
            else if (v is float) { writer.Write((byte)6); writer.Write((float)v); }
            else if (v is string) { writer.Write((byte)7); writer.Write((string)v); }
            else if (v is ulong[]) { ulong[] a = (ulong[])v; writer.Write((byte)8); writer.Write(a.Length); foreach (ulong x in a) writer.Write(x); }
            else if (v is float[]) { float[] a = (float[])v; writer.Write((byte)9); writer.Write(a.Length); foreach (float x in a) writer.Write(x); }
            else { writer.Write((byte)0); }
        }
    }

    public void Load(BinaryReader reader) {
        kind = reader.ReadString();
        ingredients.Clear();
        int count = reader.ReadInt32();
        for (int i = 0; i < count; ++i) {
            string key = reader.ReadString();
            object v = null;
            switch (reader.ReadByte()) {
            case 1: v = reader.ReadBoolean(); break;
            case 2: v = reader.ReadInt32(); break;
            case 3: v = reader.ReadUInt32(); break;
            case 4: v = reader.ReadInt64(); break;
            case 5: v = reader.ReadUInt64(); break;
            case 6: v = reader.ReadSingle(); break;
            case 7: v = reader.ReadString(); break;
            case 8: { ulong[] a = new ulong[reader.ReadInt32()]; for (int j = 0; j < a.Length; ++j) a[j] = reader.ReadUInt64(); v = a; } break;
            case 9: { float[] a = new float[reader.ReadInt32()]; for (int j = 0; j < a.Length; ++j) a[j] = reader.ReadSingle(); v = a; } break;
            }
            ingredients[key] = new Ingredient(v);
        }
    }
}

// a flavor relayed as a message; its tag stands where other messages have their ID
public class FlavorMessage : IMessage {
    public const int nMsgID = -9406842;
    public Flavor _flavor = new Flavor();
    bool _subMessage;

    public override int GetID() { return nMsgID; }
    public override string GetName() { return "FlavorMessage"; }

    public override int GetLength() {
        using (MemoryStream stream = new MemoryStream()) {
            BinaryWriter writer = new BinaryWriter(stream);
            Save(writer);
            writer.Flush();
            return (int)stream.Length;
        }
    }

    public override void Save(BinaryWriter stream) {
        if (!_subMessage) {
            XDR.Translator.Serializer.SaveInt(stream, nMsgID);
        }
        _flavor.Save(stream);
    }

    public override void Load(BinaryReader stream) {
        if (!_subMessage) {
            int id = XDR.Translator.Serializer.LoadInt(stream);
            if (id != nMsgID) {
                throw new XDRException("FlavorMessage: unexpected id " + id);
            }
        }
        _flavor.Load(stream);
    }

    public override void SetSubMessageFlag(bool subMessage) { _subMessage = subMessage; }
    public override bool GetSubMessageFlag() { return _subMessage; }
}

public class MismatchingFlavors {
    public string _kind;
    public string[] _mismatching;

    public MismatchingFlavors(string kind, string[] mismatching) {
        _kind = kind;
        _mismatching = mismatching;
    }
}

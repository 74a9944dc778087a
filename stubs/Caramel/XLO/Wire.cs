// Stand-in for the XLO lobby protocol of the Caramel SDK: the TCP framing shared by the SDK stand-in
// (XLO.Client) and the game server stand-in (stubs/GameServer), and the message ID -> class registry.
//
// Frame: [int32 BE length of body][body]; body: [int32 BE kind][fields...]. Field encodings (all big-endian):
//   int/uint 4 bytes, long/ulong 8 bytes, bool 1 byte, string = [int32 byte count][UTF-8] (-1 = null),
//   bytes = [int32 count][bytes].
// A "payload" is what CaramelBehaviour.SaveMessages writes: per message [int32 LITTLE-endian length]
//   [the bytes IMessage.Save writes, starting with the message's own big-endian ID] (the same layout as
//   CaramelController.SaveFlavors). Wire.SaveMessages / Wire.LoadMessages build and read it.
//
// Kinds (C = client/SDK, S = server):
//   1  ListLobbies     C->S  uint lobbyType, int gameNumber
//   2  LobbyList       S->C  int error, int count, count x (uint lobbyId, string name, int userCount, int userMax,
//                            string host, int port)   (host "" / port 0 = the server that answered the list)
//   3  Join            C->S  ulong userNo, bytes ticket, uint lobbyId, bool restore, bytes payload
//                            (payload = [CYLERIX_LBBY_TicketLoginToS, CYLERIX_FISHING_MasterDataVerify...])
//   4  JoinAnswer      S->C  int error, uint lobbyId, bytes payload (reply messages, e.g. CharMastInfoListToC
//                            and master data; delivered through OnMessages before OnJoinLobby)
//   5  Leave           C->S  bytes payload                    -> server answers 6, then may close
//   6  LeaveAnswer     S->C  int error
//   7  Send            C->S  bytes payload                    (the game's requests, Req_SendToLobby)
//   8  SendToUser      C->S  ulong userNo, bytes payload
//   9  Push            S->C  bytes payload                    (replies and pushes -> OnMessages)
//   10 Alive           C->S  (no fields)                      keep-alive; the server may ignore it
//   11 Kick            S->C  int reason                       then the server closes; reason 0 = a drop the client
//                            may restore (ForcedDisconnection), else an error code (0x1000xxxx: Server domain)
//   12 (unused; the friend list comes back as the message CYLERIX_COMM_FriendInfoListToC inside a Push,
//      the answer to CYLERIX_COMM_FriendInfoListToS / FriendInfoListBySnoListToS, and the SDK consumes it)
//   13 ShopList        S->C  string shopId, int count, count x item   (answer to CYLERIX_COMM_ShopItemListToS)
//   14 ShopDelivery    S->C  int error, int count, count x item       (answer to CYLERIX_COMM_ShopDeliveryItemToS)
//                            item = (string type, string goods, int totalCount, int remainCount, long price,
//                            string monetaryUnit)
//   15 Notices         S->C  int count, count x (long sequence, int type, string text)
//   16 Announce        S->C  int error, string message           a server error told with its words (the service
//                            pause); the connection stays open
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using XDR;

namespace XLO.Client {
    public static class Wire {
        public const int ListLobbies = 1, LobbyList = 2, Join = 3, JoinAnswer = 4, Leave = 5, LeaveAnswer = 6,
            Send = 7, SendToUser = 8, Push = 9, Alive = 10, Kick = 11, ShopList = 13,
            ShopDelivery = 14, Notices = 15, Announce = 16;

        // frame builder: new Wire.Writer(kind).Int(..).Str(..).ToFrame()
        public class Writer {
            readonly MemoryStream _s = new MemoryStream();
            public Writer(int kind) { Int(kind); }
            void Raw(byte[] b) { _s.Write(b, 0, b.Length); }
            public Writer Int(int v) { Raw(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }); return this; }
            public Writer UInt(uint v) { return Int((int)v); }
            public Writer Long(long v) { Int((int)(v >> 32)); return Int((int)v); }
            public Writer ULong(ulong v) { return Long((long)v); }
            public Writer Bool(bool v) { _s.WriteByte(v ? (byte)1 : (byte)0); return this; }
            public Writer Str(string v) {
                if (v == null) return Int(-1);
                byte[] b = Encoding.UTF8.GetBytes(v);
                Int(b.Length); Raw(b); return this;
            }
            public Writer Bytes(byte[] v) { v = v ?? new byte[0]; Int(v.Length); Raw(v); return this; }
            public byte[] Body() { return _s.ToArray(); }
            public byte[] ToFrame() {
                byte[] body = Body();
                byte[] frame = new byte[body.Length + 4];
                frame[0] = (byte)(body.Length >> 24); frame[1] = (byte)(body.Length >> 16); frame[2] = (byte)(body.Length >> 8); frame[3] = (byte)body.Length;
                Buffer.BlockCopy(body, 0, frame, 4, body.Length);
                return frame;
            }
        }

        // body reader: the kind is read first
        public class Reader {
            readonly byte[] _b; int _p;
            public readonly int kind;
            public Reader(byte[] body) { _b = body; kind = Int(); }
            public int Int() { int v = (_b[_p] << 24) | (_b[_p + 1] << 16) | (_b[_p + 2] << 8) | _b[_p + 3]; _p += 4; return v; }
            public uint UInt() { return (uint)Int(); }
            public long Long() { long h = (uint)Int(); return (h << 32) | (uint)Int(); }
            public ulong ULong() { return (ulong)Long(); }
            public bool Bool() { return _b[_p++] != 0; }
            public string Str() { int n = Int(); if (n < 0) return null; string s = Encoding.UTF8.GetString(_b, _p, n); _p += n; return s; }
            public byte[] Bytes() { int n = Int(); byte[] v = new byte[n]; Buffer.BlockCopy(_b, _p, v, 0, n); _p += n; return v; }
        }

        public static void WriteFrame(Stream stream, byte[] frame) {
            lock (stream) { stream.Write(frame, 0, frame.Length); stream.Flush(); }
        }

        // blocking read of one frame body; null at the end of the stream
        public static byte[] ReadFrame(Stream stream) {
            byte[] head = ReadExactly(stream, 4);
            if (head == null) return null;
            int length = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
            if (length < 4) return null;
            return ReadExactly(stream, length);
        }

        static byte[] ReadExactly(Stream stream, int count) {
            byte[] b = new byte[count];
            int n = 0;
            while (n < count) {
                int r = stream.Read(b, n, count - n);
                if (r <= 0) return null;
                n += r;
            }
            return b;
        }

        // payloads of messages
        public static byte[] SaveMessages(IMessage[] messages) {
            using (MemoryStream stream = new MemoryStream()) {
                BinaryWriter writer = new BinaryWriter(stream);
                if (messages != null) {
                    foreach (IMessage message in messages) {
                        if (message == null) continue;
                        using (MemoryStream one = new MemoryStream()) {
                            BinaryWriter w = new BinaryWriter(one);
                            message.Save(w);
                            w.Flush();
                            writer.Write((int)one.Length);
                            writer.Write(one.ToArray());
                        }
                    }
                }
                writer.Flush();
                return stream.ToArray();
            }
        }

        // unknown IDs are skipped and reported through onUnknown
        public static IMessage[] LoadMessages(byte[] payload, Action<int> onUnknown = null) {
            List<IMessage> messages = new List<IMessage>();
            if (payload == null) return messages.ToArray();
            int p = 0;
            while (p + 8 <= payload.Length) {
                int length = BitConverter.ToInt32(payload, p);
                p += 4;
                if (length < 4 || p + length > payload.Length) break;
                int id = (payload[p] << 24) | (payload[p + 1] << 16) | (payload[p + 2] << 8) | payload[p + 3];
                Type type = Lookup(id);
                if (type == null) {
                    if (onUnknown != null) onUnknown(id);
                } else {
                    IMessage message = (IMessage)Activator.CreateInstance(type);
                    using (BinaryReader reader = new BinaryReader(new MemoryStream(payload, p, length))) {
                        message.Load(reader);
                    }
                    messages.Add(message);
                }
                p += length;
            }
            return messages.ToArray();
        }

        // registry: message ID -> class, every non-abstract IMessage class of this assembly
        static Dictionary<int, Type> _registry;
        static readonly object _lock = new object();

        static Dictionary<int, Type> Registry {
            get {
                lock (_lock) {
                    if (_registry == null) {
                        _registry = new Dictionary<int, Type>();
                        Type[] types;
                        try { types = typeof(Wire).Assembly.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                        foreach (Type type in types) {
                            if (type != null) Add(type);
                        }
                    }
                    return _registry;
                }
            }
        }

        static bool Add(Type type) {
            if (type.IsAbstract || !typeof(IMessage).IsAssignableFrom(type) || type.GetConstructor(Type.EmptyTypes) == null || type.ContainsGenericParameters) return false;
            int id;
            FieldInfo field = type.GetField("nMsgID", BindingFlags.Public | BindingFlags.Static);
            if (field != null && field.IsLiteral && field.FieldType == typeof(int)) {
                id = (int)field.GetRawConstantValue();
            } else {
                try { id = ((IMessage)Activator.CreateInstance(type)).GetID(); } catch (Exception) { return false; }
            }
            _registry[id] = type;
            return true;
        }

        public static bool Register(Type type) {
            lock (_lock) { return Registry != null && Add(type); }
        }

        public static Type Lookup(int id) {
            Type type;
            Registry.TryGetValue(id, out type);
            return type;
        }
    }
}

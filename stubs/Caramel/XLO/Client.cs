// Stand-in for the XLO lobby client of the Caramel SDK (namespace XLO.Client): the lobby manager and the
// joined-lobby object, talking to the game server stand-in over TCP in the Wire.cs format, and the
// filter/sort types the controller uses. Network reads run on background threads; answers reach the game
// on the main thread through Caramel's per-frame pump.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Sockets;
using System.Threading;

namespace XLO.Client {
    public delegate void DebugOutput(string log);

    public interface ILobbyInfo {
        uint GetLobbyID();
        string GetLobbyName();
        int GetUserCount();
        int GetMaxUser();
    }

    public interface ILobbyUser {
        ulong GetUserNo();
        string GetId();
        string GetNick();
        int GetGender();
        int GetAge();
    }

    public interface IRoomUser {
        ulong GetUserNo();
        string GetId();
        string GetNick();
        int GetGender();
        int GetAge();
    }

    public interface IRestoreRoomTicket { }

    public interface IRoomList {
        int GetCount();
    }

    public interface ILobbyList {
        int GetCount();
        ILobby At(int index);
    }

    public enum RoomInfoFilter { None, UserCount, MaxUser, Password, State }
    public enum RoomInfoComparison { Equal, NotEqual, Less, LessEqual, Greater, GreaterEqual }
    public enum RoomInfoSort { None, RoomNumber, UserCount, CreateTime, Random }
    public enum LobbyUserFilter { None, Gender, Age, Level }
    public enum LobbyUserComparison { Equal, NotEqual, Less, LessEqual, Greater, GreaterEqual }
    public enum LobbyUserSort { None, UserNumber, JoinTime, Nick }

    public interface IRoomInfoFilterList {
        void AddFilter(RoomInfoFilter filter, RoomInfoComparison comparison, long value);
    }

    public interface ILobbyUserFilterList {
        void AddFilter(LobbyUserFilter filter, LobbyUserComparison comparison, long value);
    }

    class FilterList : IRoomInfoFilterList, ILobbyUserFilterList {
        public readonly List<long[]> _filters = new List<long[]>();
        public void AddFilter(RoomInfoFilter filter, RoomInfoComparison comparison, long value) { _filters.Add(new long[] { (long)filter, (long)comparison, value }); }
        public void AddFilter(LobbyUserFilter filter, LobbyUserComparison comparison, long value) { _filters.Add(new long[] { (long)filter, (long)comparison, value }); }
    }

    // a joined room (rooms are not offered by the lobby stand-in)
    public interface IRoom {
        int Req_SendRoom(byte[] payload, int length);
        int Req_SendUser(IRoomUser user, byte[] payload, int length);
        int Req_LeaveRoom(byte[] payload, int length, object context);
        void Disconnect();
        void SetAliveInterval(int milliseconds);
    }

    public interface ILobby {
        IRoomList GetMyRoomList();
        int Req_LeaveLobby(byte[] payload, int length, object context);
        int Req_SendToLobby(byte[] payload, int length);
        int Req_SendToLobbyUser(ulong user, byte[] payload, int length);
        void SetAliveInterval(int milliseconds);
        void Disconnect();
        object GetRealtimeRoomInfoList(int index);
        int Req_ReleaseRoomInfoList(int index);
        IRoomInfoFilterList CreateIRoomInfoFilterList();
        int Req_RealtimeRoomInfoList(int index, uint offset, uint count, RoomInfoSort sort, IRoomInfoFilterList filters, object context);
        int Req_GetRoomInfoList(uint offset, uint count, RoomInfoSort sort, IRoomInfoFilterList filters, object context);
        int Req_GetTicketToCreateRoom(byte[] payload, int length, object context);
        int Req_GetTicketToJoinRoomAuto(IRoomInfoFilterList filters, bool create, byte[] payload, int length, object context);
        int Req_GetTicketToJoinRoom(uint room, byte[] payload, int length, object context);
        int Req_RestoreRoom_Timeout(IRestoreRoomTicket ticket, int timeout, byte[] payload, int length, object context);
        int Req_ReleaseLobbyUserList(int index);
        ILobbyUserFilterList CreateILobbyUserFilterList();
        int Req_RealtimeLobbyUserList(int index, uint offset, uint count, LobbyUserSort sort, ILobbyUserFilterList filters, object context);
        int Req_GetLobbyUserList(uint offset, uint count, LobbyUserSort sort, ILobbyUserFilterList filters, object context);
        int Req_InviteToOtherLobbyUser(uint room, ulong user, uint lobby, byte[] payload, int length);
    }

    // a sorter or filter preset: the Predefine type gives key, comparison and value
    public class Filter {
        public Type _type;
        public Filter(Type type) { _type = type; }

        public void Parse(out int key, out int comparison, out long value) {
            key = Const(_type, "Key");
            comparison = Const(_type, "Comparison");
            value = Const(_type, "Value");
        }

        static int Const(Type type, string name) {
            System.Reflection.FieldInfo field = type != null ? type.GetField(name) : null;
            return field != null ? Convert.ToInt32(field.GetValue(null)) : 0;
        }

        // the presets need no preparation of the friend list
        public void Preprocess() { }
    }

    public static class Predefine {
        public static class RoomNumberSorter { public const int Key = (int)RoomInfoSort.RoomNumber; }
        public static class UserJoinTimeSorter { public const int Key = (int)LobbyUserSort.JoinTime; }
        public static class FriendRegisterTimeSorter { public const int Key = 1; }
        public static class FriendOnlineFilter { public const int Key = 1; }
    }

    static class Clock {
        static readonly Stopwatch _watch = Stopwatch.StartNew();
        public static long ms { get { return _watch.ElapsedMilliseconds; } }
    }

    // one TCP connection; a background thread connects, sends the first frame and queues what it reads
    class Connection {
        public static readonly byte[] Closed = new byte[0];
        readonly ConcurrentQueue<byte[]> _received = new ConcurrentQueue<byte[]>();
        TcpClient _tcp;
        volatile NetworkStream _stream;
        volatile bool _closed;
        public readonly string _host;
        public readonly int _port;

        public Connection(string host, int port, byte[] first, int timeoutMs, Action<string> log) {
            _host = host;
            _port = port;
            Thread thread = new Thread(() => {
                try {
                    _tcp = new TcpClient();
                    _tcp.NoDelay = true;
                    if (!_tcp.ConnectAsync(host, port).Wait(Math.Max(timeoutMs, 1))) throw new TimeoutException("connect " + host + ":" + port);
                    _stream = _tcp.GetStream();
                    if (_closed) return;
                    Wire.WriteFrame(_stream, first);
                    byte[] body;
                    while (!_closed && (body = Wire.ReadFrame(_stream)) != null) {
                        _received.Enqueue(body);
                    }
                } catch (Exception e) {
                    if (!_closed) log("XLO connection " + host + ":" + port + ": " + e.Message);
                } finally {
                    _received.Enqueue(Closed);
                    Close();
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        public bool Send(byte[] frame) {
            NetworkStream stream = _stream;
            if (stream == null || _closed) return false;
            try {
                Wire.WriteFrame(stream, frame);
                return true;
            } catch (Exception) {
                Close();
                return false;
            }
        }

        public bool Take(out byte[] body) { return _received.TryDequeue(out body); }

        public void Close() {
            _closed = true;
            try { if (_tcp != null) _tcp.Close(); } catch (Exception) { }
        }
    }

    public class LobbyInfo : ILobbyInfo {
        public uint _id;
        public string _name;
        public int _userCount;
        public int _userMax;
        public string _host;
        public int _port;
        public uint _type;
        public uint GetLobbyID() { return _id; }
        public string GetLobbyName() { return _name; }
        public int GetUserCount() { return _userCount; }
        public int GetMaxUser() { return _userMax; }
    }

    public class XloClient {
        readonly LobbyManager _manager;
        DebugOutput _output = delegate { };
        DebugOutput _error = log => UnityEngine.Debug.Log(log);
        public bool _lock = true;

        public XloClient(Caramel caramel) { _manager = new LobbyManager(caramel, this); }

        public void SetDebugOutputCallback(DebugOutput info, DebugOutput error) {
            _output = info ?? delegate { };
            _error = error ?? delegate { };
        }
        public LobbyManager GetLobbyManager() { return _manager; }
        public void DisableLock() { _lock = false; }
        public void Pump() { _manager.Pump(); }
        internal void Log(string log) { _output(log); }
        internal void Error(string log) { _error(log); }
    }

    public class LobbyManager : ILobbyList {
        readonly Caramel _caramel;
        readonly XloClient _client;
        readonly List<Request> _requests = new List<Request>();
        readonly List<XloLobby> _joined = new List<XloLobby>();

        // a pending list or join request
        class Request {
            public Connection _connection;
            public object _context;
            public long _deadline;
            public LobbyInfo _info;
            public bool _join;
            public bool _restore;
            public uint _type;
        }

        internal LobbyManager(Caramel caramel, XloClient client) { _caramel = caramel; _client = client; }

        public ILobbyList GetMyLobbyList() { return this; }
        public int GetCount() { return _joined.Count; }
        public ILobby At(int index) { return _joined[index]; }

        public int Req_GetLobbyInfoList_Timeout(string serverIp, uint port, uint lobbyType, int gameNumber, int timeoutMs, object context) {
            _client.Log("XLO list " + serverIp + ":" + port + ",type=" + lobbyType);
            byte[] frame = new Wire.Writer(Wire.ListLobbies).UInt(lobbyType).Int(gameNumber).ToFrame();
            _requests.Add(new Request {
                _connection = new Connection(serverIp, (int)port, frame, timeoutMs, _client.Error),
                _context = context, _deadline = Clock.ms + timeoutMs, _type = lobbyType,
            });
            return 0;
        }

        public int Req_JoinLobbyTicket_Timeout(ulong userNo, byte[] ticket, int ticketLength, ILobbyInfo info, int timeoutMs, byte[] payload, int length, object context) {
            return Join(userNo, ticket, ticketLength, info, timeoutMs, payload, length, context, false);
        }

        public int Req_RestoreLobbyTicket_Timeout(ulong userNo, byte[] ticket, int ticketLength, ILobbyInfo info, int timeoutMs, byte[] payload, int length, object context) {
            return Join(userNo, ticket, ticketLength, info, timeoutMs, payload, length, context, true);
        }

        int Join(ulong userNo, byte[] ticket, int ticketLength, ILobbyInfo info, int timeoutMs, byte[] payload, int length, object context, bool restore) {
            LobbyInfo lobby = info as LobbyInfo;
            if (lobby == null) return -1;
            _client.Log("XLO join " + lobby._host + ":" + lobby._port + ",lobby=" + lobby._id + ",restore=" + restore);
            byte[] frame = new Wire.Writer(Wire.Join).ULong(userNo).Bytes(Part(ticket, ticketLength)).UInt(lobby._id).Bool(restore).Bytes(Part(payload, length)).ToFrame();
            _requests.Add(new Request {
                _connection = new Connection(lobby._host, lobby._port, frame, timeoutMs, _client.Error),
                _context = context, _deadline = Clock.ms + timeoutMs, _info = lobby, _join = true, _restore = restore,
            });
            return 0;
        }

        internal static byte[] Part(byte[] bytes, int length) {
            if (bytes == null) return new byte[0];
            if (length >= bytes.Length) return bytes;
            byte[] part = new byte[Math.Max(length, 0)];
            Buffer.BlockCopy(bytes, 0, part, 0, part.Length);
            return part;
        }

        internal void Forget(XloLobby lobby) { _joined.Remove(lobby); }

        internal void Pump() {
            foreach (Request request in _requests.ToArray()) {
                byte[] body;
                int error = 0;
                Wire.Reader answer = null;
                while (answer == null && error == 0 && request._connection.Take(out body)) {
                    if (body == Connection.Closed) {
                        error = -1;
                    } else {
                        Wire.Reader reader = new Wire.Reader(body);
                        if (reader.kind == (request._join ? Wire.JoinAnswer : Wire.LobbyList)) answer = reader;
                    }
                }
                if (answer == null && error == 0) {
                    if (Clock.ms < request._deadline) continue;
                    error = request._join ? 0x111002 : -1;
                }
                _requests.Remove(request);
                if (request._join) {
                    Joined(request, answer, error);
                } else {
                    request._connection.Close();
                    Listed(request, answer, error);
                }
            }
            foreach (XloLobby lobby in _joined.ToArray()) {
                lobby.Pump();
            }
        }

        void Listed(Request request, Wire.Reader answer, int error) {
            if (answer != null) {
                error = answer.Int();
            }
            if (error != 0) {
                _caramel.Ans_GetLobbyInfoList(this, error, null, request._context);
                return;
            }
            int count = answer.Int();
            ILobbyInfo[] infos = new ILobbyInfo[count];
            for (int i = 0; i < count; ++i) {
                LobbyInfo info = new LobbyInfo { _id = answer.UInt(), _name = answer.Str(), _userCount = answer.Int(), _userMax = answer.Int(), _host = answer.Str(), _port = answer.Int(), _type = request._type };
                if (string.IsNullOrEmpty(info._host)) info._host = request._connection._host;
                if (info._port == 0) info._port = request._connection._port;
                infos[i] = info;
            }
            _caramel.Ans_GetLobbyInfoList(this, 0, infos, request._context);
        }

        void Joined(Request request, Wire.Reader answer, int error) {
            byte[] payload = null;
            if (answer != null) {
                error = answer.Int();
                answer.UInt();
                payload = answer.Bytes();
            }
            XloLobby lobby = null;
            if (error == 0) {
                lobby = new XloLobby(this, request._connection, request._info);
                _joined.Add(lobby);
            } else {
                request._connection.Close();
            }
            int length = payload != null ? payload.Length : 0;
            if (request._restore) {
                _caramel.Ans_RestoreLobby(this, error, lobby, request._info, payload, length, request._context);
            } else {
                _caramel.Ans_JoinLobby(this, error, lobby, payload, length, request._context);
            }
        }

        internal void Received(XloLobby lobby, Wire.Reader reader) { _caramel.XloReceive(lobby, reader); }
        internal void Ended(XloLobby lobby, bool leaving, int kick) { _caramel.XloClosed(lobby, leaving, kick); }
    }

    // the joined lobby (Lobby._join)
    public class XloLobby : ILobby, IRoomList {
        readonly LobbyManager _manager;
        readonly Connection _connection;
        public readonly LobbyInfo _info;
        int _alive;
        long _nextAlive;
        bool _leaving;
        int _kick;
        bool _ended;

        internal XloLobby(LobbyManager manager, Connection connection, LobbyInfo info) {
            _manager = manager;
            _connection = connection;
            _info = info;
        }

        internal void Pump() {
            byte[] body;
            while (!_ended && _connection.Take(out body)) {
                if (body == Connection.Closed) {
                    _ended = true;
                    _manager.Forget(this);
                    _manager.Ended(this, _leaving, _kick);
                    return;
                }
                Wire.Reader reader = new Wire.Reader(body);
                if (reader.kind == Wire.LeaveAnswer) {
                    _leaving = true;
                    _connection.Close();
                } else if (reader.kind == Wire.Kick) {
                    _kick = reader.Int();
                    _connection.Close();
                } else {
                    _manager.Received(this, reader);
                }
            }
            if (_alive > 0 && Clock.ms >= _nextAlive && !_ended) {
                _nextAlive = Clock.ms + _alive;
                _connection.Send(new Wire.Writer(Wire.Alive).ToFrame());
            }
        }

        public IRoomList GetMyRoomList() { return this; }
        public int GetCount() { return 0; }

        public int Req_LeaveLobby(byte[] payload, int length, object context) {
            _leaving = true;
            return _connection.Send(new Wire.Writer(Wire.Leave).Bytes(LobbyManager.Part(payload, length)).ToFrame()) ? 0 : -1;
        }

        public int Req_SendToLobby(byte[] payload, int length) {
            return _connection.Send(new Wire.Writer(Wire.Send).Bytes(LobbyManager.Part(payload, length)).ToFrame()) ? 0 : -1;
        }

        public int Req_SendToLobbyUser(ulong user, byte[] payload, int length) {
            return _connection.Send(new Wire.Writer(Wire.SendToUser).ULong(user).Bytes(LobbyManager.Part(payload, length)).ToFrame()) ? 0 : -1;
        }

        public void SetAliveInterval(int milliseconds) {
            _alive = milliseconds;
            _nextAlive = Clock.ms + milliseconds;
        }

        // a drop: the game sees it as a forced disconnection
        public void Disconnect() { _connection.Close(); }

        // rooms and lobby user lists are not offered by the lobby stand-in
        public object GetRealtimeRoomInfoList(int index) { return null; }
        public int Req_ReleaseRoomInfoList(int index) { return 0; }
        public IRoomInfoFilterList CreateIRoomInfoFilterList() { return new FilterList(); }
        public int Req_RealtimeRoomInfoList(int index, uint offset, uint count, RoomInfoSort sort, IRoomInfoFilterList filters, object context) { return -1; }
        public int Req_GetRoomInfoList(uint offset, uint count, RoomInfoSort sort, IRoomInfoFilterList filters, object context) { return -1; }
        public int Req_GetTicketToCreateRoom(byte[] payload, int length, object context) { return -1; }
        public int Req_GetTicketToJoinRoomAuto(IRoomInfoFilterList filters, bool create, byte[] payload, int length, object context) { return -1; }
        public int Req_GetTicketToJoinRoom(uint room, byte[] payload, int length, object context) { return -1; }
        public int Req_RestoreRoom_Timeout(IRestoreRoomTicket ticket, int timeout, byte[] payload, int length, object context) { return -1; }
        public int Req_ReleaseLobbyUserList(int index) { return 0; }
        public ILobbyUserFilterList CreateILobbyUserFilterList() { return new FilterList(); }
        public int Req_RealtimeLobbyUserList(int index, uint offset, uint count, LobbyUserSort sort, ILobbyUserFilterList filters, object context) { return -1; }
        public int Req_GetLobbyUserList(uint offset, uint count, LobbyUserSort sort, ILobbyUserFilterList filters, object context) { return -1; }
        public int Req_InviteToOtherLobbyUser(uint room, ulong user, uint lobby, byte[] payload, int length) { return -1; }
    }
}

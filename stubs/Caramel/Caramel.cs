// Stand-in for the Caramel SDK object (Caramel.instance): flavors, errors, handler fields, users,
// lobbies, friends, notices and shops, pumped each frame from CaramelController.Update.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using XDR;
using XLO.Client;

public class Caramel {
    public delegate void Handler();
    public delegate void Handler<T>(T arg);
    public delegate void Handler<T1, T2>(T1 arg1, T2 arg2);

    public enum Error {
        None, ClientVersionMismatch, DownloadCancelled, DownloadFailed, FlavorMismatching, ForcedDisconnection,
        InviteMissing, LobbyAlreadyJoined, LobbyMissingJoin, LoginCancelled, LoginManualOnly, LogoutFailed,
        NowInMaintenance, PeerAlreadyConnected, PeerMissingComponent, PlatformNotAvailable, PromotionMissingReward,
        ProtocolNotFound, PurchaseFailed, PurchaseUndelivered, RoomMissingJoin, SocialNetworkCancelled, SocialNetworkFailed,
    }

    public enum Domain { SILOS, Caramel, NOMAD, XLO, Server, Client }

    public enum SNS { Default, Facebook, KakaoTalk, Line }

    public class Purchase {
        public enum Currency { Cash = 1, Gold = 2 }
    }

    public static Caramel _instance;

    public static Caramel instance {
        get {
            if (_instance == null) {
                _instance = new Caramel();
            }
            return _instance;
        }
    }

    static Caramel() {
        CaramelActivity.Register();
    }

    public Caramel() {
        OnUpdate = Pump;
        xlo = new XloClient(this);
        AddFlavor("Disconnected.Lobby");
    }

    public static void AddHandler<T>(ref Handler<T> handler, Handler<T> h) { CaramelBehaviour.AddHandler<T>(ref handler, h); }
    public static void RemoveHandler<T>(ref Handler<T> handler, Handler<T> h) { CaramelBehaviour.RemoveHandler<T>(ref handler, h); }

    // events: never null
    public Handler OnUpdate;
    public Handler<int, string> OnLog = delegate { };
    public Handler<string> OnLogin = delegate { };
    public Handler OnLogout = delegate { };
    public Handler OnUpdateLobbies = delegate { };
    public Handler<Lobby> OnJoinLobby = delegate { };
    public Handler<Lobby> OnLeaveLobby = delegate { };
    public Handler<Room> OnJoinRoom = delegate { };
    public Handler<User> OnJoinUser = delegate { };
    public Handler<User> OnLeaveUser = delegate { };
    public Handler<IMessage[]> OnMessages = delegate { };
    public Handler OnError = delegate { };
    public Handler<Flavor> OnFlavor = delegate { };
    public Handler<Flavor> OnRemoteFlavor = delegate { };
    public Handler<User> OnUpdateFriend = delegate { };
    public Handler OnUpdateFriends = delegate { };
    public Handler OnUpdateNotices = delegate { };
    public Handler<string> OnUpdateShop = delegate { };
    public Handler<string> OnPurchase = delegate { };
    public Handler OnPause = delegate { };
    public Handler OnResume = delegate { };
    public Handler<string> OnGallery = delegate { };
    public Handler<int> OnAlert = delegate { };
    public Handler<User> OnConnectPeer = delegate { };
    public Handler<User> OnDisconnectPeer = delegate { };
    public Handler OnDisconnectSuper = delegate { };

    // controller
    public CaramelController _controller;
    public CaramelController controller { get { return _controller; } set { _controller = value; } }

    // the per-frame work of the SDK: network answers and platform callbacks
    void Pump() {
        xlo.Pump();
        CaramelActivity.Pump();
    }

    // users
    public User user = User._empty;
    public Dictionary<ulong, User> users = new Dictionary<ulong, User>();
    public List<User> friends = new List<User>();

    public User UserWith(ulong number) {
        User u;
        if (!users.TryGetValue(number, out u)) {
            u = new User(number);
            users[number] = u;
        }
        return u;
    }

    // lobbies
    public Table<uint, Lobby> lobbies = new Table<uint, Lobby>();
    public Lobby joinedLobby;
    public Room joinedRoom;
    public XloClient xlo;

    // notices and shops
    public List<Notice> _notices = new List<Notice>();
    public Dictionary<string, Item[]> _shops = new Dictionary<string, Item[]>();

    // login state
    public string _ticket = string.Empty;
    public string ticket { get { return _ticket; } set { _ticket = value ?? string.Empty; } }
    public string validTicket { get { return _ticket; } }
    public byte[] validTickets { get { return Encoding.UTF8.GetBytes(_ticket); } }
    public long session = DateTime.UtcNow.Ticks;
    public bool autoLogin;
    public string _facebookTicket = string.Empty;
    public SNS _loggedSns;
    bool _logged;
    readonly HashSet<SNS> _signed = new HashSet<SNS>();

    public void LoginAs(SNS sns) { _loggedSns = sns; _logged = true; }
    public bool LoggedinAs(SNS sns) { return _logged && _loggedSns == sns; }
    public void SigninAs(SNS sns) { _signed.Add(sns); }
    public void SignoutAs(SNS sns) { _signed.Remove(sns); }
    public bool SignedinAs(SNS sns) { return _signed.Contains(sns); }

    // errors
    public int _error;
    public Domain _errorDomain;
    public string _errorMessage = string.Empty;
    public string _errorDescription = string.Empty;

    public Error error {
        get { return _errorDomain == Domain.Caramel ? (Error)_error : Error.None; }
        set { SetError((int)value, Domain.Caramel, value == Error.None ? string.Empty : value.ToString(), string.Empty); }
    }

    public int intError {
        get { return _error; }
        set { SetError(value, IsServerCode(value) ? Domain.Server : Domain.XLO, string.Empty, string.Empty); }
    }

    static bool IsServerCode(int code) {
        int head = (code >> 16) & 0xFFFF;
        return head == 0x1000 || head == 0x1100;
    }

    public bool noError { get { return _error == 0; } }
    public Domain errorDomain { get { return _errorDomain; } }
    public string errorMessage { get { return _errorMessage; } }
    public string errorDescription { get { return _errorDescription; } }

    public void SetError(Error e, string description) {
        SetError((int)e, Domain.Caramel, e.ToString(), description);
    }

    public void SetError(Error e, string message, string description) {
        SetError((int)e, Domain.Caramel, message, description);
    }

    public void SetError(int code, Domain domain, string message, string description) {
        _error = code;
        _errorDomain = code == 0 ? Domain.SILOS : domain;
        _errorMessage = message ?? string.Empty;
        _errorDescription = description ?? string.Empty;
        if (code != 0) {
            raiseError();
        }
    }

    public void raiseError() {
        OnError();
    }

    // flavors
    readonly List<Flavor> _flavors = new List<Flavor>();

    public IEnumerable<Flavor> flavors { get { return _flavors.ToArray(); } }

    public bool IsMismatching(string kind) {
        CaramelController c = _controller;
        MismatchingFlavors[] table = c != null ? c._mismatchingFlavors : CaramelController.DefaultMismatches();
        foreach (MismatchingFlavors m in table) {
            if (m._kind != kind) continue;
            foreach (string other in m._mismatching) {
                if (HasFlavor(other)) return true;
            }
        }
        return false;
    }

    public Flavor AddFlavor(string kind) {
        return AddFlavor(new Flavor(kind) { active = true });
    }

    public Flavor AddFlavor(string kind, params object[] keyValues) {
        return AddFlavor(new Flavor(kind, keyValues) { active = true });
    }

    public Flavor AddFlavor(string kind, Dictionary<string, Flavor.Ingredient> ingredients) {
        Flavor flavor = new Flavor(kind) { active = true };
        flavor.AddIngredients(ingredients);
        return AddFlavor(flavor);
    }

    // an inactive flavor is held hidden (no event) until it is added again active
    public Flavor AddFlavor(Flavor flavor) {
        if (_flavors.Contains(flavor)) {
            if (flavor.hidden && flavor.active) {
                flavor.hidden = false;
                OnFlavor(flavor);
            }
            return flavor;
        }
        if (IsMismatching(flavor.kind)) {
            SetError(Error.FlavorMismatching, flavor.kind);
            return null;
        }
        flavor.gone = false;
        flavor.hidden = !flavor.active;
        _flavors.Add(flavor);
        if (!flavor.hidden) {
            OnFlavor(flavor);
        }
        return flavor;
    }

    public Flavor GetFlavor(string kind) {
        foreach (Flavor f in _flavors) {
            if (f.kind == kind) return f;
        }
        return null;
    }

    public Flavor GetFlavor(string kind, string key, object value) {
        foreach (Flavor f in _flavors) {
            if (f.kind == kind && f[key] != null && Equals(f[key]._object, value)) return f;
        }
        return null;
    }

    public bool HasFlavor(string kind) {
        return GetFlavor(kind) != null;
    }

    public bool HasFlavor(string kind, string key) {
        foreach (Flavor f in _flavors) {
            if (f.kind == kind && f[key] != null) return true;
        }
        return false;
    }

    public void RemoveFlavor(Flavor flavor) {
        if (flavor == null || !_flavors.Remove(flavor)) return;
        flavor.gone = true;
        if (!flavor.hidden) {
            OnFlavor(flavor);
        }
    }

    public void RemoveFlavor(string kind) {
        Flavor f;
        while ((f = GetFlavor(kind)) != null) {
            RemoveFlavor(f);
        }
    }

    public string SwitchFlavor(out Flavor flavor, params string[] kinds) {
        foreach (string kind in kinds) {
            flavor = GetFlavor(kind);
            if (flavor != null) return kind;
        }
        flavor = null;
        return null;
    }

    // peer to peer (not used by the game: _peerEnable is off)
    public class Peer {
        public User _user;
        public NetworkViewID _id;
        public string _guid;
    }

    public List<Peer> peers = new List<Peer>();
    public User superPeer = User._empty;
    public User messagesSender = User._empty;
    public bool isSuperPeer { get { return superPeer == user && user != User._empty; } }

    public User AddPeer(ulong number, NetworkViewID id, string guid) {
        Peer peer = new Peer { _user = UserWith(number), _id = id, _guid = guid };
        peers.Add(peer);
        return peer._user;
    }

    public void RemovePeer(User peer) { peers.RemoveAll(p => p._user == peer); }
    public void RemovePeers() { peers.Clear(); }

    public User PeerUser(NetworkViewID id) {
        Peer p = peers.Find(x => x._id == id);
        return p != null ? p._user : User._empty;
    }

    public string PeerGUID(NetworkViewID id) {
        Peer p = peers.Find(x => x._id == id);
        return p != null ? p._guid : string.Empty;
    }

    public NetworkViewID PeerID() { return PeerID(user); }

    public NetworkViewID PeerID(User u) {
        Peer p = peers.Find(x => x._user == u);
        return p != null ? p._id : default(NetworkViewID);
    }

    public NetworkViewID PeerID(string guid) {
        Peer p = peers.Find(x => x._guid == guid);
        return p != null ? p._id : default(NetworkViewID);
    }

    // XLO answers (also called by CaramelController with a local error code and null results)
    public void Ans_GetLobbyInfoList(LobbyManager manager, int error, ILobbyInfo[] infos, object context) {
        if (error != 0 || infos == null) {
            intError = error != 0 ? error : -1;
            RemoveContext(context, "Listing.Lobby");
            return;
        }
        List<uint> ids = new List<uint>();
        foreach (ILobbyInfo info in infos) {
            uint id = info.GetLobbyID();
            Lobby lobby = lobbies[id] ?? new Lobby();
            lobby._id = id;
            lobby._info = info;
            lobby._userCount = info.GetUserCount();
            lobby._userMax = info.GetMaxUser();
            lobbies[id] = lobby;
            ids.Add(id);
        }
        foreach (uint id in new List<uint>(lobbies.Keys)) {
            if (!ids.Contains(id) && (joinedLobby == null || joinedLobby._id != id)) lobbies.Remove(id);
        }
        RemoveContext(context, "Listing.Lobby");
        OnUpdateLobbies();
    }

    public void Ans_JoinLobby(LobbyManager manager, int error, ILobby join, byte[] payload, int length, object context) {
        Joined(error, join, payload, length, context, "Joining.Lobby");
    }

    public void Ans_RestoreLobby(LobbyManager manager, int error, ILobby join, ILobbyInfo info, byte[] payload, int length, object context) {
        Joined(error, join, payload, length, context, "Restoring.Lobby");
    }

    void Joined(int error, ILobby join, byte[] payload, int length, object context, string kind) {
        if (error != 0 || join == null) {
            intError = error != 0 ? error : -1;
            RemoveContext(context, kind);
            return;
        }
        uint id = ((XloLobby)join)._info.GetLobbyID();
        Lobby lobby = lobbies[id];
        if (lobby == null) {
            lobby = new Lobby { _id = id, _info = ((XloLobby)join)._info };
            lobbies[id] = lobby;
        }
        lobby._join = join;
        joinedLobby = lobby;
        RemoveFlavor("Disconnected.Lobby");
        IMessage[] messages = DecodeMessages(payload, length);
        if (messages.Length > 0) {
            OnMessages(messages);
        }
        OnJoinLobby(lobby);
        RemoveContext(context, kind);
    }

    public void Ans_GetTicketToCreateRoom(LobbyManager manager, int error, ILobby lobby, byte[] payload, int length, object context) {
        RoomFailed(error, context);
    }

    public void Ans_GetTicketToJoinRoom(LobbyManager manager, int error, ILobby lobby, byte[] payload, int length, object context) {
        RoomFailed(error, context);
    }

    public void Ans_GetTicketToJoinRoomAuto(LobbyManager manager, int error, ILobby lobby, bool created, byte[] payload, int length, object context) {
        RoomFailed(error, context);
    }

    public void Ans_RestoreRoom(LobbyManager manager, int error, ILobby lobby, IRestoreRoomTicket restore, byte[] payload, int length, object context) {
        RoomFailed(error, context);
    }

    // rooms are not offered by the lobby stand-in: every room answer is a failure
    void RoomFailed(int error, object context) {
        intError = error != 0 ? error : -1;
        RemoveFlavor(context as Flavor);
    }

    void RemoveContext(object context, string kind) {
        Flavor flavor = context as Flavor;
        if (flavor != null) {
            RemoveFlavor(flavor);
        } else {
            RemoveFlavor(kind);
        }
    }

    IMessage[] DecodeMessages(byte[] payload, int length) {
        if (payload == null || length <= 0) return new IMessage[0];
        if (length < payload.Length) {
            byte[] part = new byte[length];
            Buffer.BlockCopy(payload, 0, part, 0, length);
            payload = part;
        }
        return Wire.LoadMessages(payload, id => CaramelBehaviour.LOG(1, "Caramel,unknown message id={0}", id));
    }

    // what the joined lobby's connection receives
    internal void XloReceive(XloLobby join, Wire.Reader reader) {
        switch (reader.kind) {
        case Wire.Push: {
                byte[] payload = reader.Bytes();
                IMessage[] messages = Array.FindAll(DecodeMessages(payload, payload.Length), m => !Consumed(m));
                if (messages.Length > 0) {
                    OnMessages(messages);
                }
            }
            break;
        case Wire.ShopList: {
                string shop = reader.Str();
                _shops[shop] = ReadItems(reader);
                OnUpdateShop(shop);
            }
            break;
        case Wire.ShopDelivery:
            ReceiveDelivery(reader);
            break;
        case Wire.Notices: {
                int count = reader.Int();
                List<Notice> notices = new List<Notice>();
                for (int i = 0; i < count; ++i) {
                    notices.Add(new Notice { _sequence = reader.Long(), _type = reader.Int(), _text = reader.Str() });
                }
                _notices = notices;
                OnUpdateNotices();
            }
            break;
        case Wire.Announce:
            SetError(reader.Int(), Domain.Server, reader.Str(), string.Empty);
            break;
        }
    }

    // the SDK's own replies, not passed on to OnMessages
    bool Consumed(IMessage message) {
        CYLERIX_COMM_FriendInfoListToC list = message as CYLERIX_COMM_FriendInfoListToC;
        if (list == null) return false;
        foreach (_COMM_FriendInfo info in list.vecFriendInfo) {
            User friend = UserWith((ulong)info.llMemberNo);
            List<IMessage> extras = new List<IMessage> { info };
            extras.AddRange(list.vecExtraInfo.FindAll(x => x.llMemberNo == info.llMemberNo).ToArray());
            friend.SetExtras(extras.ToArray());
            if (!friends.Contains(friend)) {
                friends.Add(friend);
            }
            OnUpdateFriend(friend);
        }
        Flavor flavor = GetFlavor("Listing.Friend");
        if (flavor != null) {
            flavor["Count"] = list.vecFriendInfo.Count;
        }
        OnUpdateFriends();
        RemoveFlavor(flavor);
        return true;
    }

    Item[] ReadItems(Wire.Reader reader) {
        int count = reader.Int();
        Item[] items = new Item[count];
        for (int i = 0; i < count; ++i) {
            items[i] = new Item { _type = reader.Str(), _goods = reader.Str(), _totalCount = reader.Int(), _remainCount = reader.Int(), _price = reader.Long(), _monetaryUnit = reader.Str() };
        }
        return items;
    }

    void ReceiveDelivery(Wire.Reader reader) {
        int error = reader.Int();
        Item[] items = ReadItems(reader);
        Flavor inApp = GetFlavor("Purchasing.InApp");
        if (error != 0) {
            RemoveFlavor("Purchasing.Delivery");
            SetError(Error.PurchaseUndelivered, error.ToString());
            return;
        }
        string goods = inApp != null ? (string)inApp["Goods"] : (items.Length > 0 ? items[0]._goods : string.Empty);
        RemoveFlavor(inApp);
        Flavor delivery = GetFlavor("Purchasing.Delivery") ?? AddFlavor("Purchasing.Delivery");
        if (delivery != null) {
            delivery.Set<Item[]>("Items", items);
        }
        OnPurchase(goods);
        RemoveFlavor(delivery);
    }

    // the joined lobby's connection ended: by a leave, a kick or a drop
    internal void XloClosed(XloLobby join, bool leaving, int kick) {
        Lobby lobby = joinedLobby;
        if (lobby == null || lobby._join != join) return;
        lobby._join = null;
        joinedLobby = null;
        foreach (Flavor f in flavors) {
            if ((bool)f["InvalidOnDisconnect"]) RemoveFlavor(f);
        }
        if (leaving) {
            if (!HasFlavor("Disconnected.Lobby")) AddFlavor("Disconnected.Lobby");
            OnLeaveLobby(lobby);
        } else if (kick != 0) {
            if (!HasFlavor("Disconnected.Lobby")) AddFlavor("Disconnected.Lobby", "LastLobby", lobby._id);
            intError = kick;
        } else {
            Flavor relation = GetFlavor("Disconnected.Lobby") ?? AddFlavor("Disconnected.Lobby");
            if (relation != null) {
                relation["Restore"] = true;
                relation["LastLobby"] = lobby._id;
                relation["LastLobbyType"] = join._info._type;
            }
            error = Error.ForcedDisconnection;
        }
    }
}

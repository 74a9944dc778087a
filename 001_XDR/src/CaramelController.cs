/*
 * Connects a Unity game to a native Android activity over JNI and to the XLO lobby and room
 * client, and keeps a single controller registered in caramel across scene loads. Awake resolves
 * the Java method IDs into static handles, copies endpoint settings from any earlier controller,
 * loads message protocol types and calls the native startup. Most later work runs through
 * caramel.OnUpdate handlers that poll the native side each frame for login data, friends, photos
 * and records, and remove themselves once done. Long operations are tracked as named flavors: a
 * method adds a flavor, sends its request, and removes the flavor on an immediate error, while
 * offline failures are answered through OnetimeUpdater so the answer arrives on a later frame.
 * Endpoints come from zone-major tables read through AddressIndex, and Unity legacy networking
 * adds peer links with a super peer that is re-elected when the host drops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using UnityEngine;
using XDR;
using XLO.Client;
using Debug = UnityEngine.Debug;
using SystemLanguage = UnityEngine.SystemLanguage;

/// <summary>
/// Persistent behaviour through which game code reaches the native activity, the lobby and room
/// client, the download queue and peer networking. Many members are static because the JNI handles
/// and login polling state are shared by whichever instance is currently caramel's controller.
/// </summary>
public class CaramelController : CaramelBehaviour {
    // gameplay
    public int _logLevel = 1; //!< Log level 0: off, 1: warning: 2: debug
    
    // testing
    [UnityEngine.HideInInspector]
    public string _testId = "test-user"; //!< 모바일 인원에 등록된 아이디
    [UnityEngine.HideInInspector]
    public string _testPassword = "TEST_PASSWORD"; //!< 모바일 인원에 등록된 비밀번호
    [UnityEngine.HideInInspector]
    public string _testDomain = "DRAMETOR"; //!< 도메인 이름
    
    /// <summary>
    /// Pause counter shared by all instances. Its magnitude counts pause cycles and it is negative
    /// while the app is paused. OnApplicationPause changes it and _FinishResume compares native
    /// replies against it, for example 0 becomes -1 on pause and 1 on resume.
    /// </summary>
    private static int _pause;
    /// <summary>
    /// Subfolder of Application.temporaryCachePath that holds cached profile photos named by user
    /// number plus ".png". DownloadPhoto reads it, CompletePhoto writes it, UploadPhoto deletes one
    /// entry and ClearPhotosCache deletes the whole folder.
    /// </summary>
    private const string PhotosDirectory = "/Photos";

    // server addresses & ports
    public enum ServerZone {
        /// <summary>
        /// The numeric value of each zone picks which block of six entries is read from the
        /// endpoint tables, so the order of these members must match the order of the blocks in
        /// _addresses, _ports, _uris and _redirects.
        /// </summary>
        DEV, REAL, ALPHA
    }

    [UnityEngine.HideInInspector]
    public ServerZone _serverZone = ServerZone.ALPHA;

    /// <summary>
    /// The position of each member inside a zone's block of the endpoint tables. AddressIndex sizes
    /// a block with Enum.GetValues, so adding a member also needs one more entry per zone in every
    /// table, or lookups shift into the next zone.
    /// </summary>
    public enum Address {
        Server, Launch, LCS, Photo, Bug, Update
    }

    /// <summary>
    /// Indexer view over the controller's shared address array for one zone. The array reference is
    /// shared, so the setter writes straight into the controller's _addresses field.
    /// </summary>
    public class AddressMap 
    {
        /// <summary>
        /// Zone captured when the map is built; later changes to _serverZone do not affect an
        /// existing map.
        /// </summary>
        private ServerZone _zone;
        private string[] _addresses;

        public AddressMap(ServerZone zone, string[] addresses) { _zone = zone; _addresses = addresses; }

        /// <summary>
        /// Reads or writes the element for the captured zone and the given endpoint through
        /// AddressIndex.
        /// </summary>
        public string this[Address index] {
            get { return _addresses[AddressIndex(_zone, index)]; }
            set { _addresses[AddressIndex(_zone, index)] = value; }
        }
    }

    /// <summary>
    /// Port counterpart of AddressMap over _ports, with the same zone capture and the same
    /// shared-array writes.
    /// </summary>
    public class PortMap
    {
        private ServerZone _zone;
        private int[] _ports;
        public PortMap(ServerZone zone, int[] ports) { _zone = zone; _ports = ports; }

        public int this[Address index] {
            get { return _ports[AddressIndex(_zone, index)]; }
            set { _ports[AddressIndex(_zone, index)] = value; }
        }
    }

    /// <summary>
    /// Path counterpart of AddressMap over _uris; the path is appended right after the port when
    /// URLs are built.
    /// </summary>
    public class UriMap
    {
        private ServerZone _zone;
        private string[] _uris;
        
        public UriMap(ServerZone zone, string[] uris) { _zone = zone; _uris = uris; }
        
        public string this[Address index] {
            get { return _uris[AddressIndex(_zone, index)]; }
            set { _uris[AddressIndex(_zone, index)] = value; }
        }
    }

    /// <summary>
    /// Read-only flag view over _redirects for one zone. Awake copies addresses, paths and ports
    /// between controllers but cannot copy these flags, because there is no setter.
    /// </summary>
    public class RedirectMap
    {
        private ServerZone _zone;
        private bool[] _redirects;
        
        public RedirectMap(ServerZone zone, bool[] redirects) { _zone = zone; _redirects = redirects; }
        
        public bool this[Address index] { get { return _redirects[AddressIndex(_zone, index)]; } }
    }

    /// <summary>
    /// Eighteen hosts in zone-major order: six per zone, following the Address order, with DEV
    /// first, then REAL, then ALPHA. Entry 6 * zone + address is the one used.
    /// </summary>
    [UnityEngine.HideInInspector]
    public string[] _addresses = new string[] {
                                    //DEV, auth
                                    "203.0.113.1",
                                    //DEV, launch
                                    "203.0.113.2",
                                    //DEV, lcs
                                    "dev-apis.service.example",
                                    //DEV, photo
                                    "alpha-photo.service.example",
                                    //DEV, bug
                                    "203.0.113.3",
                                    //DEV, update
                                    "alpha-download.service.example",
                                    
                                    //REAL, auth
                                    "203.0.113.1",
                                    //REAL, launch
                                    "launch.service.example",
                                    //REAL, lcs
                                    "apis.service.example",
                                    //REAL, photo
                                    "photo.service.example",
                                    //REAL, bug
                                    "203.0.113.3",
                                    //REAL, update
                                    "download.service.example",
                                    
                                    //ALPHA, auth
                                    "203.0.113.1",
                                    //ALPHA, launch
                                    "203.0.113.4",
                                    //ALPHA, lcs
                                    "alpha-apis.service.example",
                                    //ALPHA, photo
                                    "alpha-photo.service.example",
                                    //ALPHA, bug
                                    "203.0.113.3",
                                    //ALPHA, update
                                    "alpha-download.service.example",
                                };
    
    /// <summary>
    /// Port table with the same zone-major layout as _addresses; the three rows are the DEV, REAL
    /// and ALPHA blocks.
    /// </summary>
    [UnityEngine.HideInInspector]
    public int[] _ports = new int[] {
                                    11001, 10080, 80, 80, 10000, 80,
                                    11001, 10080, 80, 80, 10000, 80,
                                    11001, 10080, 80, 80, 10000, 80,
                                };
    
    /// <summary>
    /// Path table with the same layout. The Server entries are empty, so URLs built for that
    /// endpoint end right after the port.
    /// </summary>
    [UnityEngine.HideInInspector]
    public string[] _uris = new string[] {
                                    "", "/hsp/lnc/", "/iduelgo/lcs/getLocationInfo.json", "/hsp1_1/", "/post.php", "/mul",
                                    "", "/hsp/lnc/", "/iduelgo/lcs/getLocationInfo.json", "/hsp1_1/", "/post.php", "/mul",
                                    "", "/hsp/lnc/", "/iduelgo/lcs/getLocationInfo.json", "/hsp1_1/", "/post.php", "/mul",
                                };
    
    /// <summary>
    /// Per-endpoint flag table with the same zone-major layout, exposed read-only through the
    /// redirects property.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool[] _redirects = new bool[] {
                                    true, true, true, true, true, true,
                                    true, true, true, true, true, true,
                                    true, true, true, true, true, true,
                                };

    [UnityEngine.HideInInspector]
    public bool _secureSocket;

    /// <summary>
    /// Flat index into the zone-major tables. With six Address members, ALPHA (2) and Photo (3)
    /// give 6 * 2 + 3 = 15, the ALPHA photo host.
    /// </summary>
    public static int AddressIndex(ServerZone zone, Address index) { return Enum.GetValues(typeof(Address)).Length * (int)zone + (int)index; }
    public string serverZone { get { return _serverZone.ToString(); } }
    /// <summary>
    /// A new map is built on every access and bound to the current _serverZone, so a zone change
    /// takes effect on the next lookup; code that keeps a map keeps the zone it was built with.
    /// </summary>
    public AddressMap addresses { get { return new AddressMap(_serverZone, _addresses); } }
    public PortMap ports { get { return new PortMap(_serverZone, _ports); } }
    public UriMap uris { get { return new UriMap(_serverZone, _uris); } }
    public RedirectMap redirects { get { return new RedirectMap(_serverZone, _redirects); } }

    /// <summary>
    /// Connect timeout in seconds. Requests receive it as whole milliseconds through
    /// (int)(_connectTimeout * 1000), so the default 3 becomes 3000.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float _connectTimeout = 3;
    /// <summary>
    /// Keep-alive interval in seconds. It is applied in milliseconds to each lobby and room
    /// connection right after the join, in JoinLobby and JoinRoom.
    /// </summary>
    [UnityEngine.HideInInspector]
    public float _aliveInterval = 3;
    
    /// <summary>
    /// Used by XLobbyJoin to choose a server-side restore over a plain rejoin when the
    /// Disconnected.Lobby flavor has no RestoreServer ingredient yet.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool _serverSupportsRestore;
    
    // 마지막으로 조인한 로비의 정보를 Lob 에게 문의하여 채워지는 변수
    static private string _lastLobby = null;
    /// <summary>
    /// Request to the LCS endpoint started by UpdateLast. It is null while no request is in flight
    /// and is disposed and reset once its reply has been read.
    /// </summary>
    static private WWW _lobbyWWW = null;
    
    // socket
    [UnityEngine.HideInInspector]
    public List<string> _protocols = new List<string>();
    
    // room
    [UnityEngine.HideInInspector]
    public bool _roomSync = true;
    /// <summary>
    /// Room sort rule. XRoomList and XRoomJoin read only the first value from its Parse as the sort
    /// code.
    /// </summary>
    [UnityEngine.HideInInspector]
    public Filter _roomSorter = new Filter(typeof(Predefine.RoomNumberSorter));
    /// <summary>
    /// Room filters; each one parses into a filter key, a comparison and a value, and these are
    /// added to the request's filter list in array order.
    /// </summary>
    [UnityEngine.HideInInspector]
    public Filter[] _roomFilters = new Filter[0];
    /// <summary>
    /// Number of rooms requested when XRoomList is called with only an index.
    /// </summary>
    [UnityEngine.HideInInspector]
    public int _roomLimit = 25;

    // user
    [UnityEngine.HideInInspector]
    public bool _userSync = true;
    /// <summary>
    /// User list sort rule, parsed the same way as _roomSorter; its first value becomes the
    /// LobbyUserSort.
    /// </summary>
    [UnityEngine.HideInInspector]
    public Filter _userSorter = new Filter(typeof(Predefine.UserJoinTimeSorter));
    [UnityEngine.HideInInspector]
    public Filter[] _userFilters = new Filter[0];
    [UnityEngine.HideInInspector]
    public int _userLimit = 25;

    // friend
    [UnityEngine.HideInInspector]
    public bool _friendCheck;
    /// <summary>
    /// Friend sort rule; _FriendList sends its first parsed value as nSort, and UpdateFriends calls
    /// its Preprocess after a native reload.
    /// </summary>
    [UnityEngine.HideInInspector]
    public Filter _friendSorter = new Filter(typeof(Predefine.FriendRegisterTimeSorter));
    /// <summary>
    /// Friend filter; _FriendList asks for online friends only when the first value from its Parse
    /// is non-zero.
    /// </summary>
    [UnityEngine.HideInInspector]
    public Filter _friendFilter = new Filter(typeof(Predefine.FriendOnlineFilter));
    [UnityEngine.HideInInspector]
    public int _friendLimit = 25;

    // AssetBundle
    [UnityEngine.HideInInspector]
    public float _downloadUpdateInterval = 0.1f;
    /// <summary>
    /// Number of times LoadUpdate lets a failed or cancelled asset job go unreported before it
    /// gives up and reports the error.
    /// </summary>
    [UnityEngine.HideInInspector]
    public int _downloadRetries;
    
    // photo
    [UnityEngine.HideInInspector]
    public bool _photoCaching;
    /// <summary>
    /// Target size for downloaded photos in pixels; a zero or negative width or height turns
    /// resizing off in CompletePhoto.
    /// </summary>
    [UnityEngine.HideInInspector]
    public Vector2 _photoSize;
    /// <summary>
    /// Users whose photo URL is still unknown. DownloadPhoto collects them, and the next
    /// FindPhotoSlot that runs sends them to the native side as one batch.
    /// </summary>
    private List<User> _downloadUsers = null;
    /// <summary>
    /// Key array of the photo batch in flight: Key.Photos, Key.Initial, the logged-in SNS code, the
    /// user numbers, then a closing 0. Its non-null value marks a batch as pending for
    /// FindPhotoSlot and CancelDownloads.
    /// </summary>
    private long[] _photoRequests = null;
    
    // flavor
    [UnityEngine.HideInInspector]
    public MismatchingFlavors[] _mismatchingFlavors = DefaultMismatches();

    /// <summary>
    /// Builds the default table stored in _mismatchingFlavors. Each entry names one flavor kind
    /// together with a list of kinds, which is empty for kinds that list none; for example
    /// Listing.Room lists Listing.Room, Listing.User and Listing.Friend.
    /// </summary>
    public static MismatchingFlavors[] DefaultMismatches() {
        return new MismatchingFlavors[] {
            new MismatchingFlavors("Disconnected.Lobby", new string[]{ "Disconnected.Lobby" }),
            new MismatchingFlavors("Disconnected.Room", new string[]{ "Disconnected.Room" }),
            new MismatchingFlavors("Kicked.Lobby", new string[]{ "Kicked.Lobby" }),
            new MismatchingFlavors("Kicked.Room", new string[]{ "Kicked.Room" }),
            new MismatchingFlavors("Loading.First", new string[0]),
            new MismatchingFlavors("Loading.Main", new string[0]),
            new MismatchingFlavors("Loading.Nomad", new string[]{ "Loading.Nomad" }),
            new MismatchingFlavors("Loading.Social", new string[]{ "Loading.Social" }),
            new MismatchingFlavors("Logging.In", new string[]{ "Logging.In", "Logging.Out" }),
            new MismatchingFlavors("Logging.Out", new string[]{ "Logging.Out", "Logging.In" }),
            new MismatchingFlavors("Restoring.Lobby", new string[]{ "Restoring.Lobby" }),
            new MismatchingFlavors("Restoring.Room", new string[]{ "Restoring.Room", "Creating.Room", "Joining.Auto", "Joining.Room" }),
            new MismatchingFlavors("Listing.Lobby", new string[]{ "Listing.Lobby" }),
            new MismatchingFlavors("Listing.Room", new string[]{ "Listing.Room", "Listing.User", "Listing.Friend" }),
            new MismatchingFlavors("Listing.User", new string[]{ "Listing.Room", "Listing.User", "Listing.Friend" }),
            new MismatchingFlavors("Listing.Photo", new string[]{ "Listing.Photo", "Listing.Friend", "Listing.Record" }),
            new MismatchingFlavors("Listing.Friend", new string[]{ "Listing.Room", "Listing.User", "Listing.Photo", "Listing.Friend", "Listing.Record" }),
            new MismatchingFlavors("Listing.Record", new string[]{ "Listing.Photo", "Listing.Friend", "Listing.Record" }),
            new MismatchingFlavors("Creating.Room", new string[]{ "Creating.Room", "Joining.Auto", "Joining.Room" }),
            new MismatchingFlavors("Joining.Lobby", new string[]{ "Joining.Lobby" }),
            new MismatchingFlavors("Joining.Auto", new string[]{ "Creating.Room", "Joining.Auto", "Joining.Room" }),
            new MismatchingFlavors("Joining.Room", new string[]{ "Creating.Room", "Joining.Auto", "Joining.Room" }),
            new MismatchingFlavors("Leaving.Room", new string[]{ "Leaving.Room" }),
            new MismatchingFlavors("Changed.Nick", new string[0]),
            new MismatchingFlavors("Changed.Comment", new string[0]),
            new MismatchingFlavors("Changed.Photo", new string[0]),
            new MismatchingFlavors("Changed.Gender", new string[0]),
            new MismatchingFlavors("Changed.Age", new string[0]),
            new MismatchingFlavors("Changed.Friend", new string[0]),
            new MismatchingFlavors("Inviting.User", new string[0]),
            new MismatchingFlavors("Invited.Wait", new string[]{ "Invited.Wait", "Invited.Accept" }),
            new MismatchingFlavors("Invited.Alert", new string[]{ "Creating.Room", "Joining.Auto", "Joining.Room", "Invited.Wait", "Invited.Alert" }),
            new MismatchingFlavors("Invited.Accept", new string[]{ "Creating.Room", "Joining.Auto", "Joining.Room", "Invited.Wait", "Invited.Alert", "Invited.Accept" }),
            new MismatchingFlavors("Initiating.Peer", new string[]{ "Initiating.Peer", "Connecting.Peer", "Restoring.Peer" }),
            new MismatchingFlavors("Connecting.Peer", new string[]{ "Connecting.Peer", "Initiating.Peer" }),
            new MismatchingFlavors("Restoring.Peer", new string[]{ "Restoring.Peer", "Initiating.Peer" }),
            new MismatchingFlavors("Promoting.Button", new string[0]),
            new MismatchingFlavors("Promoting.Banner", new string[0]),
            new MismatchingFlavors("Promoting.Reward", new string[0]),
            new MismatchingFlavors("Purchasing.InApp", new string[]{ "Purchasing.InApp", "Purchasing.Delivery" }),
            new MismatchingFlavors("Purchasing.Delivery", new string[]{ "Purchasing.Delivery", "Purchasing.InApp" }),
            new MismatchingFlavors("Promoting.Reward", new string[0]),
        };
    }

    /// <summary>
    /// Game number sent to native startup and to lobby list requests, and compared with the start
    /// of the channelId text in UpdateLast.
    /// </summary>
    public int _gameNumber = 10004;
    public string _serviceId = "MAHJONG";
    /// <summary>
    /// Version text with at least three dot-separated parts, because _LobbyJoin parses parts 0 to 2
    /// from clientVersions. Awake also appends _marketCode to it for native startup.
    /// </summary>
    public string _clientVersion = "1.0.0.KA";
    [UnityEngine.HideInInspector]
    public string _marketCode = "KA";
    [UnityEngine.HideInInspector]
    public string _marketUrl;

    /// <summary>
    /// Callback run by FinishNomad before the native reply is handled, letting game code react as
    /// soon as a native screen closes.
    /// </summary>
    public Action OnFinishNomad;
    
    public CaramelController() {
        
    }
    
    /// <summary>
    /// Sends a message to a sink chosen by comparing the level with _logLevel. Lower levels go to
    /// Unity's Debug.Log, an equal level goes to Android's Log.i with the tag "Caramel", and higher
    /// levels are dropped. With _logLevel 1, level 0 goes to Unity, level 1 goes to Android and
    /// level 2 is dropped.
    /// </summary>
    private void Log(int level, string log) {
        if (level < _logLevel) {
            Debug.Log(log);
        } else if (level == _logLevel) {
            // The two Java strings are local references and are deleted right after the call, so
            // repeated logging does not fill the JNI local reference table.
            jvalue[] arg = new jvalue[2];
            arg[0].l = AndroidJNI.NewStringUTF("Caramel");
            arg[1].l = AndroidJNI.NewStringUTF(log);
            AndroidJNI.CallStaticIntMethod(_logClass, _logI, arg);
            AndroidJNI.DeleteLocalRef(arg[0].l);
            AndroidJNI.DeleteLocalRef(arg[1].l);
        }
    }

    /// <summary>
    /// Bug report fields in the order project, subject, OS and model. Awake overwrites slots 2 and
    /// 3 with device data, and DefaultException posts all four.
    /// </summary>
    [UnityEngine.HideInInspector]
    public string[] _bugReports = new string[] { "SampleTest", "SampleException", "SampleOS", "SampleModel" };
    
    /// <summary>
    /// Sets up the controller. It records device info for bug reports, resolves the Java log and
    /// activity method IDs, takes over caramel.controller from any earlier instance, applies debug
    /// settings, loads protocols, registers event handlers and finally starts the native side with
    /// the launch URL.
    /// </summary>
    public void Awake() {
        _bugReports[2] = SystemInfo.operatingSystem;
        _bugReports[3] = SystemInfo.deviceModel;
        // From here on, every Unity log entry passes through DefaultException, which reacts only
        // to exceptions.
        Application.RegisterLogCallback(DefaultException);
        // The earlier controller is captured before caramel.controller is replaced, so its
        // endpoint settings can still be copied and the object destroyed afterwards.
        CaramelController current = caramel._controller;
        if (_logLevel > 0) {
            AndroidJNIHelper.debug = true;
        }
        // The class handles are static and made global, so they are created once per process; the
        // method IDs below are looked up again on every Awake, which is harmless because they do
        // not change.
        if (_logClass == IntPtr.Zero) {
            _logClass = AndroidJNI.NewGlobalRef(AndroidJNI.FindClass("android/util/Log"));
        }
        _logI = AndroidJNI.GetStaticMethodID(_logClass, "i", "(Ljava/lang/String;Ljava/lang/String;)I");
        if (_activityClass == IntPtr.Zero) {
            _activityClass = AndroidJNI.NewGlobalRef(AndroidJNI.FindClass("com/mivanix/caramel/CaramelActivity"));
        }
        _activityStartup = AndroidJNI.GetStaticMethodID(_activityClass, "nomadStartup", "(ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
        _activityShutdown = AndroidJNI.GetStaticMethodID(_activityClass, "nomadShutdown", "()V");
        // The three generic bridge methods take a key array and an optional string and return an
        // int array, a long array or a string; CaramelInt, CaramelLong and CaramelString wrap
        // them.
        _activityInt = AndroidJNI.GetStaticMethodID(_activityClass, "caramelInt", "([JLjava/lang/String;)[I");
        _activityLong = AndroidJNI.GetStaticMethodID(_activityClass, "caramelLong", "([JLjava/lang/String;)[J");
        _activityString = AndroidJNI.GetStaticMethodID(_activityClass, "caramelString", "([JLjava/lang/String;)Ljava/lang/String;");
        _activityAuto = AndroidJNI.GetStaticMethodID(_activityClass, "nomadAuto", "()V");
        _activityLogin = AndroidJNI.GetStaticMethodID(_activityClass, "nomadLogin", "()V");
        _activityLogout = AndroidJNI.GetStaticMethodID(_activityClass, "nomadLogout", "(Z)V");
        _activityDefault = AndroidJNI.GetStaticMethodID(_activityClass, "nomadDefault", "()V");
        _activityUser = AndroidJNI.GetStaticMethodID(_activityClass, "nomadUser", "()V");
        _activityOther = AndroidJNI.GetStaticMethodID(_activityClass, "nomadOther", "(J)V");
        _activityFriends = AndroidJNI.GetStaticMethodID(_activityClass, "nomadFriends", "(Z)V");
        _activityMessages = AndroidJNI.GetStaticMethodID(_activityClass, "nomadMessages", "()V");
        _activityRankings = AndroidJNI.GetStaticMethodID(_activityClass, "nomadRankings", "()V");
        _activityAchievements = AndroidJNI.GetStaticMethodID(_activityClass, "nomadAchievements", "()V");
        _activityCustomers = AndroidJNI.GetStaticMethodID(_activityClass, "nomadCustomers", "()V");
        _activityPromotions = AndroidJNI.GetStaticMethodID(_activityClass, "nomadPromotions", "()V");
        _activityHelp = AndroidJNI.GetStaticMethodID(_activityClass, "nomadHelp", "()V");
        _activityWeb = AndroidJNI.GetStaticMethodID(_activityClass, "nomadWeb", "(Ljava/lang/String;Ljava/lang/String;)V");
        _activityGallery = AndroidJNI.GetStaticMethodID(_activityClass, "nomadGallery", "()V");
        _activityRecord = AndroidJNI.GetStaticMethodID(_activityClass, "nomadRecord", "(ID)V");
        _activityAchieve = AndroidJNI.GetStaticMethodID(_activityClass, "nomadAchieve", "(Ljava/lang/String;)V");
        _activityFriend = AndroidJNI.GetStaticMethodID(_activityClass, "nomadFriend", "(I[J)V");
        _activityReport = AndroidJNI.GetStaticMethodID(_activityClass, "nomadReport", "(I)V");
        _activityStatus = AndroidJNI.GetStaticMethodID(_activityClass, "nomadStatus", "()V");
        _activityPause = AndroidJNI.GetStaticMethodID(_activityClass, "nomadPause", "(I)V");
        _activitySignin = AndroidJNI.GetStaticMethodID(_activityClass, "nomadSignin", "(I)V");
        _activityFeed = AndroidJNI.GetStaticMethodID(_activityClass, "caramelFeed", "(ILjava/lang/String;Ljava/lang/String;)V");
        _activityMessage = AndroidJNI.GetStaticMethodID(_activityClass, "caramelMessage", "(IJLjava/lang/String;)V");
        _activityPromote = AndroidJNI.GetStaticMethodID(_activityClass, "nomadPromote", "()V");
        _activityReward = AndroidJNI.GetStaticMethodID(_activityClass, "nomadReward", "()V");
        _activityPurchase = AndroidJNI.GetStaticMethodID(_activityClass, "nomadPurchase", "(Ljava/lang/String;J)V");
        _activityAlert = AndroidJNI.GetStaticMethodID(_activityClass, "caramelAlert", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
        _activityWeb1 = AndroidJNI.GetStaticMethodID(_activityClass, "caramelWeb", "(IIIILjava/lang/String;)V");
        // When a new controller replaces an older one, it keeps the older one's possibly edited
        // hosts, paths and ports for the current zone before the older one is destroyed.
        if (current != null && current != this) {
            foreach (Address address in Enum.GetValues(typeof(Address))) {
                addresses[address] = current.addresses[address];
                uris[address] = current.uris[address];
                ports[address] = current.ports[address];
            }
        }
        // Registers this instance first, then keeps it across scene loads and removes the previous
        // controller, whose OnDestroy leaves caramel.controller alone because it no longer points
        // at that object.
        caramel.controller = this;
        DontDestroyOnLoad(this);
        DestroyImmediate(current);
        if (_logLevel > 0) {
            // Sends "HIGH" to the native side with the key codes Key.Config and Key.DebugLevel (1
            // and 21) whenever logging is on.
            CaramelString("HIGH", new long[] { 1, 21 /*debugLevel*/ });
            if (_logLevel >= 2) {
                // At log level 2 or above, XLO client debug text is routed through Log at level 2,
                // which with _logLevel 2 ends up in the Android log.
                XLO.Client.DebugOutput debugOutput = delegate(string log) { Log(2, log); };
                caramel.xlo.SetDebugOutputCallback(debugOutput, debugOutput);
            }
        }

        // Each protocol entry must contain at least two commas. The text before the first comma is
        // the type name, and everything from the second comma on is appended as assembly details.
        // For example "Game.Msg,x,Version=1" looks up "Game.Msg,
        // Assembly-CSharp-firstpass,Version=1" first and then the Assembly-CSharp form.
        foreach (string protocol in _protocols) {
            int comma1 = protocol.IndexOf(',');
            string type = protocol.Substring(0, comma1);
            Type clazz;
            int comma2 = protocol.IndexOf(',', comma1 + 1);
            string assembly = protocol.Substring(comma2);
            clazz = System.Type.GetType(type + ", Assembly-CSharp-firstpass" + assembly);
            if (clazz == null) {
                clazz = System.Type.GetType(type + ", Assembly-CSharp" + assembly);
            }
            if (clazz == null) {
                // An unresolved type is reported through caramel's error state and loading
                // continues with the next entry.
                caramel.SetError(Caramel.Error.ProtocolNotFound, type, type);
            } else {
                AddProtocol(clazz);
                Log(2, "Successfully loaded protocol," + type);
            }
        }
        AddHandler(ref caramel.OnLog, Log);
        AddHandler(ref caramel.OnJoinLobby, JoinLobby);
        AddHandler(ref caramel.OnJoinRoom, JoinRoom);
        
        // Downloads queued before this controller existed, for instance by an earlier controller,
        // start being pumped again on the timed updater.
        if (UDownload._queue.Count > 0) {
            TimedUpdater(UpdateDownload, _downloadUpdateInterval);
        }

        // Points Unity legacy networking's NAT facilitator at a fixed host and port; peers without
        // a public address rely on it in PeerInitiate and OnConnectingPeer.
        UnityEngine.Network.natFacilitatorIP = "203.0.113.1";
        UnityEngine.Network.natFacilitatorPort = 20029;

        // With the defaults, "1.0.0.KA" plus "KA" gives "1.0.0.KAKA" as the version sent to native
        // startup.
        string version = _clientVersion;
        version += _marketCode;

        NomadStartup(_gameNumber, _serviceId, version, "http://" + addresses[Address.Launch] + ":" + ports[Address.Launch] + uris[Address.Launch], localeCode);
    }

    /// <summary>
    /// Removes every handler this controller may have added, including the peer handlers, so events
    /// raised after destruction do not reach a destroyed object.
    /// </summary>
    private void OnDestroy() {
        RemoveHandler(ref caramel.OnLog, Log);
        RemoveHandler(ref caramel.OnJoinLobby, JoinLobby);
        RemoveHandler(ref caramel.OnJoinRoom, JoinRoom);
        RemoveHandler(ref caramel.OnUpdate, UpdateDownload);
        RemoveHandler(ref caramel.OnUpdate, ReportUnique);
        PeerOnDestroy();
        // Clears the global controller only when it still points at this instance; a replacement
        // created in another Awake stays registered.
        if (caramel._controller == this) {
            caramel.controller = null;
        }
    }

    /// <summary>
    /// Pausing notifies caramel and tells the native side the new negative pause number. Resuming
    /// flips it positive and sends it again, so the later native resume reply can be matched in
    /// _FinishResume.
    /// </summary>
    private void OnApplicationPause(bool pause) {
        if (caramel._controller != this) {
            return;
        }
        if (pause) {
            // Nothing is recorded while a native screen is open (Loading.Nomad), because leaving
            // Unity for that screen also triggers a pause.
            if (!caramel.HasFlavor("Loading.Nomad")) {
                LOG(1, "CaramelController.OnApplicationPause,calling OnPause...");
                caramel.OnPause();
                // A positive value is negated before the decrement. For example 2 becomes -3, so
                // after resuming the next number is 3 and differs from every earlier reply.
                _pause = (_pause > 0 ? -_pause : _pause) - 1;
                NomadPause(_pause);
            }
        } else {
            // On return, a friend listing is dropped unless it was marked InvalidOnDisconnect as
            // true. The SNS friend path does not set that mark when it adds the flavor, so a
            // native friend load in progress is abandoned.
            Flavor flavor = caramel.GetFlavor("Listing.Friend");
            if (flavor != null && (bool)flavor["InvalidOnDisconnect"] == false) {
                caramel.RemoveFlavor(flavor);
            }
            // Resume is reported only when a pause was recorded, so a resume that follows a pause
            // skipped during Loading.Nomad sends nothing.
            if (_pause < 0) {
                _pause = -_pause;
                NomadPause(_pause);
            }
        }
    }

    /// <summary>
    /// Handles the native resume reply. The reply must carry the current pause number; an older or
    /// unparsable reply (parsed as 0) is ignored. A stored ticket is refreshed from the native side
    /// and an empty refresh logs the user out before OnResume is raised.
    /// </summary>
    public void _FinishResume(string response) {
        int pause;
        int.TryParse(response, out pause);
        if (pause != _pause) {
            return;
        }
        if (caramel._ticket.Length > 0) {
            caramel.ticket = RefreshTicket();
            if (caramel._ticket.Length <= 0) {
                caramel.OnLogout();
            }
        }
        // Only masks the ticket in the log, writing "***" when one is present.
        LOG(1, "CaramelController._FinishResume,ticket=" + (caramel._ticket.Length > 0 ? "***" : string.Empty) + ",calling OnResume...");
        caramel.OnResume();
    }

    /// <summary>
    /// Shuts the native side down, frees the global JNI class references, then leaves every joined
    /// lobby that has no joined room.
    /// </summary>
    private void OnApplicationQuit() {
        NomadShutdown();
        if (_logClass != IntPtr.Zero) {
            AndroidJNI.DeleteGlobalRef(_logClass);
        }
        if (_activityClass != IntPtr.Zero) {
            AndroidJNI.DeleteGlobalRef(_activityClass);
        }
        // leave lobby relation to connection broken

        ILobbyList lobbies = caramel.xlo.GetLobbyManager().GetMyLobbyList();
        // Lobbies that still hold a room are left alone; only lobby-only memberships get an
        // explicit leave request.
        for (int lobbyIndex = 0; lobbyIndex < lobbies.GetCount(); ++lobbyIndex) {
            ILobby lobby = lobbies.At(lobbyIndex);
            if (lobby.GetMyRoomList().GetCount() <= 0) {
                lobby.Req_LeaveLobby(null, 0, null);
            }
        }
    }
    
    /// <summary>
    /// Drives caramel's per-frame event; every polling handler in this class (login, friends,
    /// records, downloads, uploads) runs from here.
    /// </summary>
    private void Update() {
        caramel.OnUpdate();
    }
    
    /// <summary>
    /// Flavor handler that removes itself once the watched flavor is gone; _FinishLogin attaches it
    /// to Loading.Main.
    /// </summary>
    public void DefaultLoading(Flavor flavor) {
        if (flavor.gone) {
            RemoveHandler(ref caramel.OnFlavor, DefaultLoading);
        }
    }
    
    /// <summary>
    /// Two-letter code sent to native startup; any language other than Korean, English, Japanese or
    /// Chinese falls back to "KR".
    /// </summary>
    public string localeCode {
        get {
            if (locale == SystemLanguage.Korean) {
                return "KR";
            } else if (locale == SystemLanguage.English) {
                return "EN";
            } else if (locale == SystemLanguage.Japanese) {
                return "JP";
            } else if (locale == SystemLanguage.Chinese) {
                return "CH";
            } else {
                return "KR";
            }
        }
    }

    [UnityEngine.HideInInspector]
    public SystemLanguage _systemLocaleOverride = SystemLanguage.Unknown;
    
    /// <summary>
    /// Device language unless _systemLocaleOverride is set to something other than Unknown.
    /// </summary>
    public SystemLanguage locale { get { return (_systemLocaleOverride == SystemLanguage.Unknown) ? Application.systemLanguage : _systemLocaleOverride; } }
    
    /// <summary>
    /// Splits _clientVersion on dots and keeps the leading digits of each part, using "0" when a
    /// part starts with a non-digit. For example "1.0.0.KA" gives 1, 0, 0, 0 and "2.3b.x" gives 2,
    /// 3, 0.
    /// </summary>
    public string[] clientVersions {
        get {
            string[] versions = _clientVersion.Split(new char[] { '.' });
            for (int i = 0; i < versions.Length; ++i) {
                string orgVersion = versions[i];
                string newVersion = String.Empty;
                foreach (char c in orgVersion) {
                    if ('0' <= c && c <= '9') {
                        newVersion += c;
                    }
                    else {
                        break;
                    }
                }
                if (newVersion.Length <= 0) {
                    newVersion = "0";
                }
                versions[i] = newVersion;
            }
            return versions;
        }
    }

    // nomad
    private static IntPtr _logClass = IntPtr.Zero;
    /// <summary>
    /// Method ID of android.util.Log.i, used by Log for messages at exactly _logLevel.
    /// </summary>
    private static IntPtr _logI = IntPtr.Zero;
    private static IntPtr _activityClass = IntPtr.Zero;
    private static IntPtr _activityStartup = IntPtr.Zero;
    private static IntPtr _activityShutdown = IntPtr.Zero;
    private static IntPtr _activityInt = IntPtr.Zero;
    private static IntPtr _activityLong = IntPtr.Zero;
    private static IntPtr _activityString = IntPtr.Zero;
    /// <summary>
    /// Whether the native side reported the device as genuine; it stays null until UpdateGenuine
    /// reads a parsable reply, and _FinishLogin resets it to null.
    /// </summary>
    private static bool? _genuine = null;
    
    /// <summary>
    /// Starts the native service with game number, service id, version, launch URL and locale, then
    /// deletes the four Java strings it created.
    /// </summary>
    public static void NomadStartup(int gameNumber, string serviceId, string clientVersion, string serverUrl, string locale) {
        jvalue[] arg = new jvalue[5];
        arg[0].i = gameNumber;
        arg[1].l = AndroidJNI.NewStringUTF(serviceId);
        arg[2].l = AndroidJNI.NewStringUTF(clientVersion);
        arg[3].l = AndroidJNI.NewStringUTF(serverUrl);
        arg[4].l = AndroidJNI.NewStringUTF(locale);
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityStartup, arg);
        AndroidJNI.DeleteLocalRef(arg[1].l);
        AndroidJNI.DeleteLocalRef(arg[2].l);
        AndroidJNI.DeleteLocalRef(arg[3].l);
        AndroidJNI.DeleteLocalRef(arg[4].l);
    }
    
    public static void NomadShutdown() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityShutdown, new jvalue[0]);
    }

    /// <summary>
    /// Calls the native int bridge with the key array and optional string, and returns the first
    /// element of the returned array; a null or empty array gives null. Both argument references
    /// and the result reference are deleted before returning.
    /// </summary>
    public static int? CaramelInt(string value, params long[] keys) {
        jvalue[] arg = new jvalue[2];
        arg[0].l = AndroidJNI.ToLongArray(keys);
        arg[1].l = value != null ? AndroidJNI.NewStringUTF(value) : IntPtr.Zero;
        IntPtr list = AndroidJNI.CallStaticObjectMethod(_activityClass, _activityInt, arg);
        AndroidJNI.DeleteLocalRef(arg[0].l);
        AndroidJNI.DeleteLocalRef(arg[1].l);
        if (list == IntPtr.Zero) {
            return null;
        } else if (AndroidJNI.GetArrayLength(list) <= 0) {
            AndroidJNI.DeleteLocalRef(list);
            return null;
        } else {
            int value2 = AndroidJNI.GetIntArrayElement(list, 0);
            AndroidJNI.DeleteLocalRef(list);
            return value2;
        }
    }
    
    /// <summary>
    /// Same pattern as CaramelInt for the long bridge; a null or empty reply becomes null, which
    /// polling callers read as "not ready yet".
    /// </summary>
    public static long? CaramelLong(string value, params long[] keys) {
        jvalue[] arg = new jvalue[2];
        arg[0].l = AndroidJNI.ToLongArray(keys);
        arg[1].l = value != null ? AndroidJNI.NewStringUTF(value) : IntPtr.Zero;
        IntPtr list = AndroidJNI.CallStaticObjectMethod(_activityClass, _activityLong, arg);
        AndroidJNI.DeleteLocalRef(arg[0].l);
        AndroidJNI.DeleteLocalRef(arg[1].l);
        if (list == IntPtr.Zero) {
            return null;
        } else if (AndroidJNI.GetArrayLength(list) <= 0) {
            AndroidJNI.DeleteLocalRef(list);
            return null;
        } else {
            long value2 = AndroidJNI.GetLongArrayElement(list, 0);
            AndroidJNI.DeleteLocalRef(list);
            return value2;
        }
    }
    
    /// <summary>
    /// Calls the native string bridge and returns the Java string as a managed string. Callers in
    /// this class read null as "no answer yet" and an empty string as "end of a list".
    /// </summary>
    public static string CaramelString(string value, params long[] keys) {
        jvalue[] arg = new jvalue[2];
        arg[0].l = AndroidJNI.ToLongArray(keys);
        arg[1].l = value != null ? AndroidJNI.NewStringUTF(value) : IntPtr.Zero;
        IntPtr list = AndroidJNI.CallStaticObjectMethod(_activityClass, _activityString, arg);
        AndroidJNI.DeleteLocalRef(arg[0].l);
        AndroidJNI.DeleteLocalRef(arg[1].l);
        if (list == IntPtr.Zero) {
            return null;
        } else {
            string value2 = AndroidJNI.GetStringUTFChars(list);
            AndroidJNI.DeleteLocalRef(list);
            return value2;
        }
    }
    
    /// <summary>
    /// An unknown genuine state counts as genuine; only an explicit false reply changes the result.
    /// </summary>
    public static bool NomadGenuine() {
        return _genuine != null ? (bool)_genuine : true;
    }
    
    /// <summary>
    /// Polls the native message queue with Key.Message (-1). A null reply ends polling. An empty
    /// reply means nothing is pending. Otherwise two more reads supply a method name and an
    /// argument, delivered with SendMessage to the controller.
    /// </summary>
    private static void UpdateNomad() {
        string type = CaramelString(null, new long[]{-1});
        if (type == null) {
            RemoveHandler(ref caramel.OnUpdate, UpdateNomad);
        } else if (type.Length > 0) {
            string method = CaramelString(null, new long[]{-1});
            string param = CaramelString(null, new long[]{-1});
            caramel.controller.SendMessage(method, param, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Adds Loading.Nomad before opening a native screen. The Finish* handlers remove it, and
    /// OnApplicationPause ignores pauses while it is present.
    /// </summary>
    private static void NomadLoad(Action method) {
        caramel.AddFlavor("Loading.Nomad");
        method();
    }

    private static void NomadLoad<ArgType>(Action<ArgType> method, ArgType arg) {
        caramel.AddFlavor("Loading.Nomad");
        method(arg);
    }

    private static void NomadLoad<ArgType0, ArgType1>(Action<ArgType0, ArgType1> method, ArgType0 arg0, ArgType1 arg1) {
        caramel.AddFlavor("Loading.Nomad");
        method(arg0, arg1);
    }

    private static void NomadLoad<ArgType0, ArgType1, ArgType2>(Action<ArgType0, ArgType1, ArgType2> method, ArgType0 arg0, ArgType1 arg1, ArgType2 arg2) {
        caramel.AddFlavor("Loading.Nomad");
        method(arg0, arg1, arg2);
    }

    public static void NomadAuto() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityAuto, new jvalue[0]);
    }

    public static void NomadLogin() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityLogin, new jvalue[0]);
    }

    /// <summary>
    /// reset is passed through as a Java boolean; _FinishLogout later checks the reply when the
    /// Logging.Out flavor asked for a reset.
    /// </summary>
    public static void NomadLogout(bool reset) {
        jvalue[] arg = new jvalue[1];
        arg[0].z = reset;
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityLogout, arg);
    }

    public static void NomadDefault() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityDefault, new jvalue[0]);
    }

    public static void NomadUser() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityUser, new jvalue[0]);
    }

    /// <summary>
    /// The unsigned user number is reinterpreted as a signed Java long; values above the signed
    /// maximum arrive negative on the Java side.
    /// </summary>
    public static void NomadOther(ulong user) {
        jvalue[] arg = new jvalue[1];
        arg[0].j = (long)user;
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityOther, arg);
    }

    public static void NomadFriends(bool adding) {
        jvalue[] arg = new jvalue[1];
        arg[0].z = adding;
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityFriends, arg);
    }

    public static void NomadMessages() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityMessages, new jvalue[0]);
    }

    public static void NomadRankings() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityRankings, new jvalue[0]);
    }

    public static void NomadAchievements() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityAchievements, new jvalue[0]);
    }

    public static void NomadCustomers() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityCustomers, new jvalue[0]);
    }

    public static void NomadPromotions() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityPromotions, new jvalue[0]);
    }

    public static void NomadHelp() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityHelp, new jvalue[0]);
    }

    public static void NomadWeb(string title, string url) {
        jvalue[] arg = new jvalue[2];
        arg[0].l = AndroidJNI.NewStringUTF(title);
        arg[1].l = AndroidJNI.NewStringUTF(url);
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityWeb, arg);
        AndroidJNI.DeleteLocalRef(arg[0].l);
        AndroidJNI.DeleteLocalRef(arg[1].l);
    }

    public static void NomadGallery() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityGallery, new jvalue[0]);
    }

    public static void NomadLaunch(string launcher, string target, string[] args, int count, string receiver, string finish) {
    }

    /// <summary>
    /// Sends a score as a Java double together with an integer factor.
    /// </summary>
    public static void NomadRecord(int factor, double score) {
        jvalue[] arg = new jvalue[2];
        arg[0].i = factor;
        arg[1].d = score;
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityRecord, arg);
    }

    public static void NomadAchieve(string achievement) {
        jvalue[] arg = new jvalue[1];
        arg[0].l = AndroidJNI.NewStringUTF(achievement);
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityAchieve, arg);
        AndroidJNI.DeleteLocalRef(arg[0].l);
    }

    /// <summary>
    /// Converts the unsigned user numbers to signed longs for a Java long array, whose local
    /// reference is deleted after the call.
    /// </summary>
    public static void NomadFriend(int type, ulong[] users, int count) {
        jvalue[] arg = new jvalue[2];
        arg[0].i = type;
        arg[1].l = AndroidJNI.ToLongArray(Array.ConvertAll<ulong, long>(users, user => (long)user));
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityFriend, arg);
        AndroidJNI.DeleteLocalRef(arg[1].l);
    }

    public static void NomadReport(int index) {
        jvalue[] arg = new jvalue[1];
        arg[0].i = index;
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityReport, arg);
    }

    public static void NomadStatus() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityStatus, new jvalue[0]);
    }

    /// <summary>
    /// Passes the signed pause number from OnApplicationPause, negative while paused and positive
    /// after resume.
    /// </summary>
    public static void NomadPause(int pause) {
        jvalue[] arg = new jvalue[1];
        arg[0].i = pause;
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityPause, arg);
    }
    
    /// <summary>
    /// Login completion poller installed by _FinishLogin. Each tick fills whichever of alias,
    /// genuine flag and last lobby is still missing. When all three are present it raises OnLogin,
    /// removes Logging.In and uninstalls itself. The early check handles a tick that starts with
    /// everything already filled.
    /// </summary>
    private static void UpdateLogin() {
        User user = caramel.user;
        if (user._alias != null && _genuine != null && _lastLobby != null) {
            RemoveHandler(ref caramel.OnUpdate, UpdateLogin);
            return;
        }
        if (user._alias == null) {
            UpdateUser(user);
        }
        if (_genuine == null) {
            UpdateGenuine();
        }
        if (_lastLobby == null) {
            UpdateLast();
        }
        if (user._alias != null && _genuine != null && _lastLobby != null) {
            Flavor flavor = caramel.GetFlavor("Logging.In");
            if (flavor != null) {
                // Logging.In is removed only here, so callers see login as in progress until the
                // profile, genuine flag and last lobby lookup have all arrived.
                caramel.OnLogin(caramel.validTicket);
                caramel.RemoveFlavor(flavor);
            }
            RemoveHandler(ref caramel.OnUpdate, UpdateLogin);
        }
    }

    /// <summary>
    /// Reads the logged-in user's profile through Key.Continue reads; a null alias means the native
    /// side is not ready, and the other fields are read only once the alias exists. A null nickname
    /// becomes an empty string.
    /// </summary>
    private static void UpdateUser(User user) {
        if (user._alias == null) {
            user._alias = CaramelString(null, new long[]{Key.ID, Key.Continue});
            if (user._alias != null) {
                user._hash = CaramelString(null, new long[]{Key.Hash, Key.Continue});
                user._moniker = CaramelString(null, new long[]{Key.Nick, Key.Continue}) ?? string.Empty;
                user._photo = CaramelString(null, new long[]{Key.Photo, Key.Continue});
            }
        }
    }
    
    /// <summary>
    /// A null or unparsable reply leaves _genuine null, so UpdateLogin asks again on its next tick.
    /// </summary>
    private static void UpdateGenuine() {
        bool value;
        if (Boolean.TryParse(CaramelString(null, new long[]{Key.Genuine, Key.Continue}), out value)) {
            _genuine = value;
        }
    }

    /// <summary>
    /// Asks the LCS endpoint for the last joined lobby, across several ticks. The first call starts
    /// the request, and later calls do nothing until it finishes. The reply is then stored in
    /// _lastLobby, turned into restore hints on Disconnected.Lobby, and the request is disposed.
    /// </summary>
    private static void UpdateLast() {
        if (_lobbyWWW == null) {
            string url = "http://" + caramel.controller.addresses[Address.LCS] + ":" + caramel.controller.ports[Address.LCS] + caramel.controller.uris[Address.LCS] + "?memberNo=" + caramel.user._number;
            // A one-byte body makes Unity's WWW send a POST; the member number travels in the
            // query string and the ticket in the SILOS_AUTHORIZATION header.
            byte[] postData = new byte[1] { 0 };
            Hashtable hash = new System.Collections.Hashtable();
            hash.Add("SILOS_AUTHORIZATION", caramel.validTicket);
            _lobbyWWW = new WWW(url, postData, hash);
        } else if (_lobbyWWW.isDone) {
            if (_lastLobby == null) {
                // A failed request still sets _lastLobby, to an empty string, so UpdateLogin can
                // finish login without a last lobby.
                if (_lobbyWWW.error != null) {
                    LOG(1, "error : {0}", _lobbyWWW.error);
                    _lastLobby = String.Empty;
                    _lobbyWWW.Dispose();
                    _lobbyWWW = null;
                } else {
                    _lastLobby = _lobbyWWW.text;
                    LOG(1, "UpdateLast,response body = {0}", _lastLobby);
                    // Only a body that begins with the channelName key is kept; anything else
                    // becomes an empty string.
                    if (_lastLobby.StartsWith("{\"channelName\"") == false)
                        _lastLobby = String.Empty;
                    _lobbyWWW.Dispose();
                    _lobbyWWW = null;
                    LOG(1, "UpdateLast,_lastLobby={0}", _lastLobby);

                    Flavor flavor = caramel.GetFlavor("Disconnected.Lobby");
                    if (flavor != null) {
                        // Old restore hints are cleared first, so Restore is present again only
                        // when this reply yields a valid lobby.
                        flavor.ingredients.Remove("Restore");
                        flavor.ingredients.Remove("RestoreServer");
                        string lastLobbyString = _lastLobby;
                        if (lastLobbyString.Length > 0) {
                            // Skips the 9 letters of channelId plus the closing quote, the colon
                            // and the opening quote (12 in all) to land on the first character of
                            // the value; an empty value starts with a quote and is skipped.
                            int lobbyNameIndex = lastLobbyString.IndexOf("channelId");
                            if (lobbyNameIndex >= 0) {
                                lobbyNameIndex += 12;
                                if (lobbyNameIndex < lastLobbyString.Length && lastLobbyString[lobbyNameIndex] != '"') {
                                    string expectedChannelId = controller._gameNumber.ToString();
                                    // The value must start with the game number. With _gameNumber
                                    // 10004, a value of 1000400020015 leaves 00020015, read as
                                    // lobby type 2 and channel 15.
                                    if (lastLobbyString.Substring(lobbyNameIndex, expectedChannelId.Length) == expectedChannelId) {
                                        lobbyNameIndex += expectedChannelId.Length;
                                        if (lobbyNameIndex < lastLobbyString.Length - 8) {
                                            uint type;
                                            uint channel;
                                            // Both four-digit fields must parse, and at least
                                            // eight characters must follow the game number, before
                                            // LastLobbyType, LastLobby and Restore are set.
                                            if (uint.TryParse(lastLobbyString.Substring(lobbyNameIndex, 4), out type) && uint.TryParse(lastLobbyString.Substring(lobbyNameIndex + 4, 4), out channel)) {
                                                flavor["LastLobbyType"] = (Flavor.Ingredient)type;
                                                flavor["LastLobby"] = (Flavor.Ingredient)channel;
                                                flavor["Restore"] = (Flavor.Ingredient)true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public void RestoreInternet() {
    }
    
    /// <summary>
    /// Requests the lobby list for a lobby type from the Server endpoint. When the flavor is
    /// refused the call does nothing. With no network or no resolvable host, a failure answer is
    /// queued for the next frame instead of a request.
    /// </summary>
    public void XLobbyList(uint type) {
        Flavor flavor = caramel.AddFlavor("Listing.Lobby", "Type", type);
        if (flavor == null) {
            return;
        }
        caramel.intError = 0;
        int error;
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            error = 1126657;
        } else {
            RestoreInternet();
            IPAddress server;
            // A host name that is not a literal IP is resolved with DNS and the first address is
            // used; an empty result counts like no network.
            if (IPAddress.TryParse(addresses[Address.Server], out server) == false) {
                IPHostEntry entry = Dns.GetHostEntry(addresses[Address.Server]);
                if (entry.AddressList.Length > 0) {
                    server = entry.AddressList[0];
                } else {
                server = null;
                }
            }
            if (server != null) {
                LOG(1, "XLobbyList,server={0}", server.ToString());
                // The reply is matched to this request through the flavor passed as the request
                // context.
                error = caramel.xlo.GetLobbyManager().Req_GetLobbyInfoList_Timeout(server.ToString(), (uint)ports[Address.Server], type, _gameNumber, (int)(_connectTimeout * 1000), flavor);
            }
            else {
                error = 1126657;
            }
        }
        // Immediate failures are answered through Ans_GetLobbyInfoList on a later frame, so
        // callers always receive the answer in the same way, whether or not the request was sent.
        if (error != 0) {
            OnetimeUpdater(() => { caramel.Ans_GetLobbyInfoList(null, error, null, flavor); });
        }
    }

    /// <summary>
    /// No index means -1, which XLobbyJoin(int, ...) treats as restoring the last lobby.
    /// </summary>
    public void XLobbyJoin(params IMessage[] messages) {
        XLobbyJoin(-1, messages);
    }

    /// <summary>
    /// Looks up the lobby's position by id; a negative position from IndexOfKey leads to the
    /// restore path.
    /// </summary>
    public void XLobbyJoin(uint id, params IMessage[] messages) {
        XLobbyJoin(caramel.lobbies.IndexOfKey(id), messages);
    }

    /// <summary>
    /// Joins a lobby by list position, or restores the last one when the index is negative. The
    /// Disconnected.Lobby flavor must exist, otherwise the error LobbyAlreadyJoined is set.
    /// Restoring needs LastLobby and Restore ingredients, which UpdateLast sets from the LCS reply.
    /// </summary>
    public void XLobbyJoin(int index, params IMessage[] messages) {
        Flavor relation = caramel.GetFlavor("Disconnected.Lobby");
        if (relation == null) {
            caramel.error = Caramel.Error.LobbyAlreadyJoined;
            return;
        }
        if (index < 0) {
            if (relation["LastLobby"] == null || relation["Restore"] == null) {
                caramel.error = Caramel.Error.LobbyMissingJoin;
                return;
            }
            Flavor flavor = caramel.AddFlavor("Restoring.Lobby");
            if (flavor == null) {
                return;
            }
            // && binds tighter than ||, so without a RestoreServer ingredient
            // _serverSupportsRestore decides, and with one its value decides. Choosing a server
            // restore also marks RestoreServer true for later attempts.
            if (relation["RestoreServer"] == null && _serverSupportsRestore || (bool)relation["RestoreServer"]) {
                relation["RestoreServer"] = (Flavor.Ingredient)true;
                _LobbyRestore((uint)relation["LastLobby"], messages, flavor);
            } else {
                _LobbyJoin((uint)relation["LastLobby"], messages, flavor);
            }
            // Restore attempts are counted on the relation flavor (0, then 1, 2 and so on) and
            // copied to the new flavor as Retry.
            if (relation["RestoreRetry"] == null) {
                relation["RestoreRetry"] = (Flavor.Ingredient)0;
            } else {
                relation["RestoreRetry"] = (Flavor.Ingredient)((int)relation["RestoreRetry"] + 1);
            }
            flavor["Retry"] = relation["RestoreRetry"];
        } else {
            Flavor flavor = caramel.AddFlavor("Joining.Lobby");
            if (flavor == null) {
                return;
            }
            LOG(2, "_LobbyJoin(" + index + "," + flavor.kind + ")");
            _LobbyJoin(index, messages, flavor);
        }
        // Logs the attempt with the ticket masked.
        LOG(1, "XLobbyJoin({0}),ticket={1},user({2})={3},error={4}", index, "***", caramel.user._age, caramel.user._number, caramel.errorDescription);
    }

    /// <summary>
    /// Builds the ticket login message from the first three numeric version parts, the session, an
    /// OS name with ",normal" or ",root" and an optional ",line" or ",kakao" suffix, and the native
    /// device id. It passes the tickets and the serialized messages to the joiner and returns the
    /// joiner's error code. Extra messages follow the login message in one payload.
    /// </summary>
    public int _LobbyJoin(IMessage[] messages, Func<byte[], byte[], int> joiner) {
        string[] versions = clientVersions;
        byte[] tickets = caramel.validTickets;
        string deviceId = CaramelString(null, new long[]{Key.Device});
        string rooting = NomadGenuine() ? ",normal": ",root";
        string snsInfo = String.Empty;
        if (caramel.LoggedinAs(Caramel.SNS.Line)) {
            snsInfo = ",line";
        } else
        if (caramel.LoggedinAs(Caramel.SNS.KakaoTalk)) {
            snsInfo = ",kakao";
        }
        LOG(2, "_LobbyJoin,joiner(" + "***" + ",CYLERIX_LBBY_TicketLoginToS(" + versions[0] + "," + versions[1] + "," + versions[2] + "," + caramel.session + "," + SystemInfo.operatingSystem + "," + deviceId + "))");
        var message = MakeMessage<CYLERIX_LBBY_TicketLoginToS>(
            "nMajorVer", int.Parse(versions[0]),
            "nMinorVer", int.Parse(versions[1]),
            "nBuildNo", int.Parse(versions[2]),
            "llSessionNo", caramel.session,
            "strOSName", SystemInfo.operatingSystem + rooting + snsInfo,
            "strDeviceId", deviceId);
        
        RestoreInternet();
        // The login message always comes first; for two extra messages the payload holds three
        // messages in order login, extra 1, extra 2.
        if (messages != null && messages.Length > 0) {
            IMessage[] joinMessages = new IMessage[messages.Length + 1];
            joinMessages[0] = message;
            messages.CopyTo(joinMessages, 1);
            return joiner(tickets, SaveMessages(joinMessages));
        }
        return joiner(tickets, SaveMessages(new IMessage[1]{message}));
    }

    /// <summary>
    /// Starts a ticket join for one lobby with the connect timeout in milliseconds; without
    /// network, or on a non-zero request error, Ans_JoinLobby is called on a later frame with that
    /// error.
    /// </summary>
    public void _LobbyJoin(Lobby lobby, IMessage[] messages, Flavor flavor) {
        caramel.intError = 0;
        LOG(2, "_LobbyJoin,internetReachability=" + Application.internetReachability);
        int error;
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            error = 1126913;
        } else {
            LOG(2, "_LobbyJoin(" + "Req_JoinLobbyTicket_Timeout(" + caramel.user._number + ",ticket," + lobby._info.GetLobbyID() + "," + _connectTimeout + "payload," + flavor.kind + ")" + ")");
            error = _LobbyJoin(messages, (tickets, payload) => caramel.xlo.GetLobbyManager().Req_JoinLobbyTicket_Timeout(caramel.user._number, tickets, tickets.Length, lobby._info, (int)(_connectTimeout * 1000), payload, payload.Length, flavor));
        }
        if (error != 0) {
            OnetimeUpdater(() => { caramel.Ans_JoinLobby(null, error, null, null, 0, flavor); });
        }
    }

    /// <summary>
    /// Overloads that look a lobby up by id through the indexer or by position through Values, then
    /// forward to the Lobby overload.
    /// </summary>
    public void _LobbyJoin(uint id, Flavor flavor) {
        _LobbyJoin(caramel.lobbies[id], null, flavor);
    }

    public void _LobbyJoin(uint id, IMessage[] messages, Flavor flavor) {
        _LobbyJoin(caramel.lobbies[id], messages, flavor);
    }

    public void _LobbyJoin(int index, Flavor flavor) {
        _LobbyJoin(caramel.lobbies.Values[index], null, flavor);
    }

    public void _LobbyJoin(int index, IMessage[] messages, Flavor flavor) {
        _LobbyJoin(caramel.lobbies.Values[index], messages, flavor);
    }
    
    /// <summary>
    /// Restores a lobby session by id through the lobby restore request; without network, or when
    /// the id is not among the known lobbies, the failure is answered through Ans_RestoreLobby on a
    /// later frame.
    /// </summary>
    public void _LobbyRestore(uint id, IMessage[] messages, Flavor flavor) {
        caramel.intError = 0;
        int error;
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            error = 1126913;
        } else if (caramel.lobbies.ContainsKey(id) == false) {
            error = 1118209;
        } else {
            error = _LobbyJoin(messages, (tickets, payload) => caramel.xlo.GetLobbyManager().Req_RestoreLobbyTicket_Timeout(caramel.user._number, tickets, tickets.Length, caramel.lobbies[id]._info, (int)(_connectTimeout * 1000), payload, payload.Length, flavor));
        }
        if (error != 0) {
            OnetimeUpdater(() => { caramel.Ans_RestoreLobby(null, error, null, null, null, 0, flavor); });
        }
    }

    /// <summary>
    /// Join handler for lobbies. It ends the startup Loading.Main phase and sets this lobby's
    /// keep-alive. On the next frame it marks the profile and friend data as changed and, when
    /// _friendCheck is on and a lobby is still joined, asks for friends 0 to 499.
    /// </summary>
    private void JoinLobby(Lobby lobby) {
        caramel.RemoveFlavor("Loading.Main");

        // 스타트업 할 때 aliveInterval 을 지정하도록 되어 있는데, 이를 로비 조인 후 로비별로 지정해주는 것으로 수정
        lobby._join.SetAliveInterval((int)(_aliveInterval * 1000));
        OnetimeUpdater(() => {
            caramel.AddFlavor("Changed.Photo");
            caramel.AddFlavor("Changed.Nick");
            caramel.AddFlavor("Changed.Friend");
            if (_friendCheck && caramel.joinedLobby != null) {
                XFriendList(0, 500);
            }
        });
    }

    /// <summary>
    /// Leaves the joined lobby; without one, LobbyMissingJoin is set and nothing is sent.
    /// </summary>
    public void XLobbyLeave() {
        Lobby lobby = caramel.joinedLobby;
        if (lobby == null || lobby._join == null) {
            caramel.error = Caramel.Error.LobbyMissingJoin;
        } else {
            caramel.intError = lobby._join.Req_LeaveLobby(null, 0, null);
        }
    }
    
    public void XLobbyRelay(params IMessage[] messages) {
        _LobbyRelay(SaveMessages(messages));
    }
    
    /// <summary>
    /// Needs a joined lobby with a live connection; the request result goes to caramel.intError.
    /// </summary>
    public void _LobbyRelay(byte[] payload) {
        caramel.intError = caramel.joinedLobby._join.Req_SendToLobby(payload, payload.Length);
    }

    /// <summary>
    /// Sends to a single lobby user, addressed by user number.
    /// </summary>
    public void XLobbyRelay(User user, params IMessage[] messages) {
        byte[] payload = SaveMessages(messages);
        caramel.intError = caramel.joinedLobby._join.Req_SendToLobbyUser(user._number, payload, payload.Length);
    }

    /// <summary>
    /// Turning room sync from on to off also releases realtime list slot 0 when one is held; every
    /// other change only stores the value.
    /// </summary>
    public bool roomSync {
        get {
            return _roomSync;
        }
        set {
            if (value == false && _roomSync == true) {
                _roomSync = value;
                Lobby lobby = caramel.joinedLobby;
                if (lobby != null && lobby._join != null && lobby._join.GetRealtimeRoomInfoList(0) != null) {
                    caramel.intError = lobby._join.Req_ReleaseRoomInfoList(0);
                }
            } else {
                _roomSync = value;
            }
        }
    }
    
    public int roomLimit {
        get { return _roomLimit; }
    }
    
    public void XRoomList(int index) {
        XRoomList(index, _roomLimit);
    }
    
    /// <summary>
    /// Lists rooms from index for count entries in the joined lobby. With room sync on, it
    /// subscribes to realtime updates in slot 0, otherwise it requests a one-time list. The flavor
    /// is removed when the request fails immediately.
    /// </summary>
    public void XRoomList(int index, int count) {
        Flavor flavor = caramel.AddFlavor("Listing.Room", "Index", index, "Count", count);
        if (flavor == null) {
            return;
        }
        Lobby lobby = caramel.joinedLobby;
        int sort;
        int comp;
        long var;
        // Only the sort code from the sorter is used; comp and var are overwritten by each
        // filter's Parse.
        _roomSorter.Parse(out sort, out comp, out var);
        IRoomInfoFilterList filters = lobby._join.CreateIRoomInfoFilterList();
        foreach (Filter f in _roomFilters) {
            int key;
            f.Parse(out key, out comp, out var);
            filters.AddFilter((RoomInfoFilter)key, (RoomInfoComparison)comp, var);
        }
        if (_roomSync) {
            caramel.intError = lobby._join.Req_RealtimeRoomInfoList(0, (uint)index, (uint)count, (RoomInfoSort)sort, filters, flavor);
        } else {
            caramel.intError = lobby._join.Req_GetRoomInfoList((uint)index, (uint)count, (RoomInfoSort)sort, filters, flavor);
        }
        if (!caramel.noError) {
            caramel.RemoveFlavor(flavor);
        }
    }
    
    /// <summary>
    /// Asks the joined lobby for a room creation ticket carrying title, password, maximum users and
    /// an optional message payload. On success the flavor also stores the payload, a Report
    /// callback to NomadReport and the timeout for the later answer handler.
    /// </summary>
    public void XRoomCreate(string title, string pass, uint user, params IMessage[] messages) {
        Flavor flavor = caramel.AddFlavor("Creating.Room", "Title", title, "Password", pass, "MaxUser", user);
        if (flavor == null) {
            return;
        }
        byte[] payload;
        if (messages != null && messages.Length > 0) {
            payload = SaveMessages(messages);
        } else {
            payload = new byte[0];
        }
        // Offline, intError is set to 0 so the flavor is kept and prepared as usual, and
        // Ans_GetTicketToCreateRoom then reports the failure on a later frame.
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            caramel.intError = 0;
            OnetimeUpdater(() => { caramel.Ans_GetTicketToCreateRoom(null, 1126449, null, null, 0, flavor); });
        } else {
            RestoreInternet();
            caramel.intError = caramel.joinedLobby._join.Req_GetTicketToCreateRoom(payload, payload.Length, flavor);
        }
        if (caramel.noError) {
            flavor["Payload"] = (Flavor.Ingredient)(Array)payload;
            flavor.Set<Action<int>>("Report", index => { NomadReport(index); });
            flavor["Timeout"] = (Flavor.Ingredient)(int)(_connectTimeout * 1000);
        } else {
            caramel.RemoveFlavor(flavor);
        }
    }
    
    /// <summary>
    /// Restores the last room when Disconnected.Room carries a Restore ingredient; otherwise it
    /// asks for an automatic join using the room filters, and offline it answers
    /// Ans_GetTicketToJoinRoomAuto on a later frame.
    /// </summary>
    public void XRoomJoin(params IMessage[] messages) {
        if (caramel.HasFlavor("Disconnected.Room", "Restore")) {
            XRoomJoin(-1, string.Empty, messages);
        } else {
            Flavor flavor = caramel.AddFlavor("Joining.Auto");
            if (flavor == null) {
                return;
            }
            byte[] payload;
            if (messages != null && messages.Length > 0) {
                payload = SaveMessages(messages);
            } else {
                payload = new byte[0];
            }
            if (Application.internetReachability == NetworkReachability.NotReachable) {
                caramel.intError = 0;
                OnetimeUpdater(() => { caramel.Ans_GetTicketToJoinRoomAuto(null, 1126449, null, false, null, 0, flavor); });
            } else {
                Lobby lobby = caramel.joinedLobby;
                int sort;
                int comp;
                long var;
                _roomSorter.Parse(out sort, out comp, out var);
                XLO.Client.IRoomInfoFilterList filters = lobby._join.CreateIRoomInfoFilterList();
                foreach (Filter f in _roomFilters) {
                    int key;
                    f.Parse(out key, out comp, out var);
                    filters.AddFilter((RoomInfoFilter)key, (RoomInfoComparison)comp, var);
                }
                RestoreInternet();
                // The sort code is used only as a flag: the request receives whether it equals 4.
                caramel.intError = lobby._join.Req_GetTicketToJoinRoomAuto(filters, sort == 4, payload, payload.Length, flavor);
            }
            if (caramel.noError) {
                flavor["Payload"] = (Flavor.Ingredient)(Array)payload;
                flavor.Set<Action<int>>("Report", index => { NomadReport(index); });
                flavor["Timeout"] = (Flavor.Ingredient)(int)(_connectTimeout * 1000);
            } else {
                caramel.RemoveFlavor(flavor);
            }
        }
    }
    
    /// <summary>
    /// A negative index restores the last room and needs the Disconnected.Room flavor with LastRoom
    /// and Restore ingredients. A non-negative index joins the room at that position in the joined
    /// lobby's list.
    /// </summary>
    public void XRoomJoin(int index, string pass, params IMessage[] messages) {
        if (index < 0) {
            Flavor relation = caramel.GetFlavor("Disconnected.Room");
            if (relation["LastRoom"] == null || relation["Restore"] == null) {
                caramel.error = Caramel.Error.RoomMissingJoin;
            } else {
                Flavor flavor = caramel.AddFlavor("Restoring.Room");
                if (flavor == null) {
                    return;
                }
                byte[] payload = SaveMessages(messages);
                if (relation["Restore"] != null) {
                    relation["RestoreServer"] = (Flavor.Ingredient)true;
                    // The stored restore ticket is used, and RestoreServer is marked so later code
                    // knows a server restore was tried.
                    _RoomRestore(relation.Get<IRestoreRoomTicket>("Restore"), payload, flavor);
                } else {
                    _RoomJoin(caramel.joinedLobby._rooms[(int)relation["LastRoom"]]._number, payload, flavor);
                }
                if (caramel.noError) {
                    flavor["Password"] = (Flavor.Ingredient)pass;
                    flavor["Payload"] = (Flavor.Ingredient)(Array)payload;
                // Counts restore attempts on the relation flavor the same way as XLobbyJoin and
                // copies the count as Retry.
                if (relation["RestoreRetry"] == null) {
                    relation["RestoreRetry"] = (Flavor.Ingredient)0;
                } else {
                    relation["RestoreRetry"] = (Flavor.Ingredient)((int)relation["RestoreRetry"] + 1);
                }
                flavor["Retry"] = relation["RestoreRetry"];
                } else {
                    caramel.RemoveFlavor(flavor);
                }
            }
        } else {
            XRoomJoin(caramel.joinedLobby._rooms[index]._number, pass, messages);
        }
    }
    
    /// <summary>
    /// Joins a room by number. The flavor keeps the password and, on success, the payload; it is
    /// removed when the ticket request fails immediately.
    /// </summary>
    public void XRoomJoin(uint number, string pass, params IMessage[] messages) {
        Flavor flavor = caramel.AddFlavor("Joining.Room", "Password", pass);
        if (flavor == null) {
            return;
        }
        byte[] payload = SaveMessages(messages);
        _RoomJoin(number, payload, flavor);
        if (caramel.noError) {
            flavor["Payload"] = (Flavor.Ingredient)(Array)payload;
        } else {
            caramel.RemoveFlavor(flavor);
        }
    }
    
    /// <summary>
    /// Asks the joined lobby for a join ticket. On success it stores the Report callback and
    /// timeout on the flavor; on failure, including the offline code, it answers
    /// Ans_GetTicketToJoinRoom on a later frame.
    /// </summary>
    public void _RoomJoin(uint number, byte[] payload, Flavor flavor) {
        caramel.intError = 0;
        int error;
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            error = 1126449;
        } else {
            RestoreInternet();
            error = caramel.joinedLobby._join.Req_GetTicketToJoinRoom(number, payload, payload.Length, flavor);
        }
        if (error == 0) {
            flavor.Set<Action<int>>("Report", index => { NomadReport(index); });
            flavor["Timeout"] = (Flavor.Ingredient)(int)(_connectTimeout * 1000);
        } else {
            OnetimeUpdater(() => { caramel.Ans_GetTicketToJoinRoom(null, error, null, null, 0, flavor); });
        }
    }
    
    public void _RoomJoin(uint number, Flavor flavor) {
        _RoomJoin(number, new byte[0], flavor);
    }
    
    /// <summary>
    /// Sends a stored restore ticket with the connect timeout; failures are answered through
    /// Ans_RestoreRoom on a later frame, just as _RoomJoin does.
    /// </summary>
    public void _RoomRestore(IRestoreRoomTicket ticket, byte[] payload, Flavor flavor) {
        caramel.intError = 0;
        int error;
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            error = 1126449;
        } else {
            RestoreInternet();
            error = caramel.joinedLobby._join.Req_RestoreRoom_Timeout(ticket, (int)(_connectTimeout * 1000), payload, payload.Length, flavor);
        }
        if (error == 0) {
            flavor.Set<Action<int>>("Report", index => { NomadReport(index); });
            flavor["Timeout"] = (Flavor.Ingredient)(int)(_connectTimeout * 1000);
        } else {
            OnetimeUpdater(() => { caramel.Ans_RestoreRoom(null, error, null, null, null, 0, flavor); });
        }
    }

    /// <summary>
    /// Room join handler; sets this room's keep-alive, then runs the peer setup, which does nothing
    /// unless _peerEnable is set.
    /// </summary>
    private void JoinRoom(Room room) {
        // 스타트업 할 때 aliveInterval 을 지정하도록 되어 있는데, 이를 룸 조인 후 룸별로 지정해주는 것으로 수정
        room._join.SetAliveInterval((int)(_aliveInterval * 1000));
        PeerJoinRoom(room);
    }

    /// <summary>
    /// Leaves the joined room under a Leaving.Room flavor; the flavor is removed again when there
    /// is no joined room or the request fails immediately.
    /// </summary>
    public void XRoomLeave() {
        Flavor flavor = caramel.AddFlavor("Leaving.Room");
        if (flavor == null) {
            return;
        }
        Room room = caramel.joinedRoom;
        if (room == null || room._join == null) {
            caramel.error = Caramel.Error.RoomMissingJoin;
            caramel.RemoveFlavor(flavor);
        } else {
            _RoomLeave(flavor);
            if (!caramel.noError) {
                caramel.RemoveFlavor(flavor);
            }
        }
    }
    
    public void _RoomLeave(Flavor flavor) {
        caramel.intError = caramel.joinedRoom._join.Req_LeaveRoom(null, 0, flavor);
    }

    public void XRoomRelay(params IMessage[] messages) {
        byte[] payload = SaveMessages(messages);
        caramel.intError = caramel.joinedRoom._join.Req_SendRoom(payload, payload.Length);
    }
    
    /// <summary>
    /// Addresses the user by their slot in the room (_room), not by user number as the lobby relay
    /// does.
    /// </summary>
    public void XRoomRelay(User user, params IMessage[] messages) {
        byte[] payload = SaveMessages(messages);
        caramel.intError = caramel.joinedRoom._join.Req_SendUser(user._room, payload, payload.Length);
    }
    
    /// <summary>
    /// Turning user sync off releases realtime user list slot 0 when a lobby is joined; the new
    /// value is stored in every case.
    /// </summary>
    public bool userSync {
        get {
            return _userSync;
        }
        set {
            if (value == false && _userSync == true) {
                Lobby lobby = caramel.joinedLobby;
                if (lobby != null && lobby._join != null) {
                    caramel.intError = lobby._join.Req_ReleaseLobbyUserList(0);
                }
            }
            _userSync = value;
        }
    }

    public int userLimit {
        get { return _userLimit; }
    }

    public void XUserList(int index) {
        XUserList(index, _userLimit);
    }

    /// <summary>
    /// Same flow as XRoomList for lobby users: filters from _userFilters, the sort from
    /// _userSorter, realtime slot 0 or a one-time request depending on _userSync.
    /// </summary>
    public void XUserList(int index, int count) {
        Flavor flavor = caramel.AddFlavor("Listing.User", "Index", index, "Count", count);
        if (flavor == null) {
            return;
        }
        Lobby lobby = caramel.joinedLobby;
        int sort;
        int comp;
        long var;
        _userSorter.Parse(out sort, out comp, out var);
        XLO.Client.ILobbyUserFilterList filters = lobby._join.CreateILobbyUserFilterList();
        foreach (Filter f in _userFilters) {
            int key;
            f.Parse(out key, out comp, out var);
            filters.AddFilter((LobbyUserFilter)key, (LobbyUserComparison)comp, var);
        }
        if (_userSync) {
            caramel.intError = lobby._join.Req_RealtimeLobbyUserList(0, (uint)index, (uint)count, (LobbyUserSort)sort, filters, flavor);
        } else {
            caramel.intError = lobby._join.Req_GetLobbyUserList((uint)index, (uint)count, (LobbyUserSort)sort, filters, flavor);
        }
        if (!caramel.noError) {
            caramel.RemoveFlavor(flavor);
        }
    }
    
    /// <summary>
    /// Invites a lobby user into the current room; a joined lobby and room are both required, and
    /// the Inviting.User flavor keeps the invitee's number so XInviteCancel can find it.
    /// </summary>
    public void XUserInvite(ulong user) {
        Lobby lobby = caramel.joinedLobby;
        if (lobby == null) {
            caramel.error = Caramel.Error.LobbyMissingJoin;
            return;
        }
        Room room = caramel.joinedRoom;
        if (room == null) {
            caramel.error = Caramel.Error.RoomMissingJoin;
            return;
        }
        Flavor flavor = caramel.AddFlavor("Inviting.User", "Number", user);
        if (flavor == null) {
            return;
        }
        caramel.intError = caramel.joinedLobby._join.Req_InviteToOtherLobbyUser(room._number, user, lobby._id, null, 0);
        if (!caramel.noError) {
            caramel.RemoveFlavor(flavor);
        }
    }
    
    /// <summary>
    /// Answers the pending Invited.Alert. Accepting turns it into Invited.Accept with the same
    /// ingredients and sends an accept message to the inviter (From). Declining sends a deny
    /// message and drops the alert.
    /// </summary>
    public void XInviteAccept(bool accept) {
        Flavor relation = caramel.GetFlavor("Invited.Alert");
        if (relation == null) {
            caramel.error = Caramel.Error.InviteMissing;
        } else if (accept) {
            caramel.RemoveFlavor(relation);
            relation = caramel.AddFlavor("Invited.Accept", relation.ingredients);
            if (relation == null) {
                return;
            }
            _LobbyRelay(SaveMessages(new IMessage[]{MakeMessage<CYLERIX_COMM_Invite_AcceptToS>("llMemberNo", (long)(ulong)relation["From"])}));
            if (!caramel.noError) {
                caramel.RemoveFlavor(relation);
            }
        } else {
            _LobbyRelay(SaveMessages(new IMessage[]{MakeMessage<CYLERIX_COMM_Invite_DenyToS>("llMemberNo", (long)(ulong)relation["From"])}));
            caramel.RemoveFlavor(relation);
        }
    }
    
    /// <summary>
    /// Finds the invite flavor by invitee number, tells the invitee through the lobby relay that it
    /// was cancelled, and removes the flavor.
    /// </summary>
    public void XInviteCancel(ulong user) {
        Flavor relation = caramel.GetFlavor("Inviting.User", "Number", user);
        if (relation == null) {
            caramel.error = Caramel.Error.InviteMissing;
        } else {
            XLobbyRelay(MakeMessage<CYLERIX_COMM_Invite_CancelToS>("llInviteeNo", (long)user));
            caramel.RemoveFlavor(relation);
        }
    }

    public int friendLimit {
        get { return _friendLimit; }
    }

    public void XFriendList(int index) {
        XFriendList(index, _friendLimit);
    }

    /// <summary>
    /// Lobby-side friend list. InvalidOnDisconnect is set to true so OnApplicationPause keeps this
    /// listing across a pause.
    /// </summary>
    public void XFriendList(int index, int count) {
        Flavor flavor = caramel.AddFlavor("Listing.Friend", "Index", index, "Count", count, "InvalidOnDisconnect", true);
        if (flavor == null) {
            return;
        }
        _FriendList(index, count);
        if (!caramel.noError) {
            caramel.RemoveFlavor(flavor);
        }
    }

    /// <summary>
    /// Sends one friend list request to the joined lobby with offset, size, sort code and an
    /// online-only flag taken from the friend filter.
    /// </summary>
    public void _FriendList(int index, int count) {
        Lobby lobby = caramel.joinedLobby;
        int sorter;
        int filter;
        int comp;
        long var;
        _friendSorter.Parse(out sorter, out comp, out var);
        _friendFilter.Parse(out filter, out comp, out var);
        byte[] payload = SaveMessages(new IMessage[] {
            MakeMessage<CYLERIX_COMM_FriendInfoListToS>(
                "nOffset", index,
                "nSize", count,
                "nSort", sorter,
                "nContext", 0,
                "bOnline", filter == 0 ? false: true)
        });
        caramel.intError = lobby._join.Req_SendToLobby(payload, payload.Length);
    }
    
    /// <summary>
    /// The item calls each serialize one lobby message and send it to the joined lobby; replies
    /// arrive as lobby messages, not through these methods.
    /// </summary>
    public void XItemList() {
        byte[] payload = SaveMessages(new IMessage[]{MakeMessage<CYLERIX_LBBY_GetMemberItemListToS>()});
        caramel.intError = caramel.joinedLobby._join.Req_SendToLobby(payload, payload.Length);
    }
    
    public void XItemCoin() {
        byte[] payload = SaveMessages(new IMessage[]{MakeMessage<CYLERIX_LBBY_GetCoinToS>()});
        caramel.intError = caramel.joinedLobby._join.Req_SendToLobby(payload, payload.Length);
    }
    
    public void XItemBuy(string type, int count) {
        byte[] payload = SaveMessages(new IMessage[]{MakeMessage<CYLERIX_LBBY_BuyItemToS>(
            "strItemId", type,
            "nCount", count
        )});
        caramel.intError = caramel.joinedLobby._join.Req_SendToLobby(payload, payload.Length);
    }
    
    public void XItemEquip(long sequence, int slot) {
        byte[] payload = SaveMessages(new IMessage[]{MakeMessage<CYLERIX_LBBY_SetItemSlotToS>(
            "llItemSeq", sequence,
            "nSlotNo", slot
        )});
        caramel.intError = caramel.joinedLobby._join.Req_SendToLobby(payload, payload.Length);
    }
    
    public void XItemUse(long sequence) {
        byte[] payload = SaveMessages(new IMessage[]{MakeMessage<CYLERIX_LBBY_UseItemToS>(
            "llItemSeq", sequence
        )});
        caramel.intError = caramel.joinedLobby._join.Req_SendToLobby(payload, payload.Length);
    }
    
    void OnGUI_DEBUGVIEW() {
    }

    string downloadUrl { get { return UDownload.url; } }
    
    /// <summary>
    /// Queues a plain download. The completer receives the finished WWW, or null after a failure or
    /// cancellation, with caramel's error set to match.
    /// </summary>
    public void Download(string url, Action<WWW> __completer) {
        UDownload.Queue(url,
        (job) => { CompleteDownload(job, __completer); },
        UDownload.ValidateError,
        (Func<int, IEnumerator>)null);
    }
    
    public void Download(string url, Action<WWW> __completer, Func<WWW, bool> validator) {
        UDownload.Queue(url,
        (job) => { CompleteDownload(job, __completer); },
        (job) => { return validator(UDownload._jobs[job]._www); },
        (Func<int, IEnumerator>)null);
    }
    
    /// <summary>
    /// The finder runs with the job's URL; when this call creates a new queue, the timed updater
    /// that pumps the queue is started.
    /// </summary>
    public void Download(string url, Action<WWW> __completer, Func<WWW, bool> validator, Func<string, IEnumerator> finder) {
        UDownload.Queue(url,
        (int job) => { CompleteDownload(job, __completer); },
        (job) => { return validator(UDownload._jobs[job]._www); },
        (job) => { return finder(UDownload._jobs[job]._url); });
        
        if (UDownload.justQueued) {
            TimedUpdater(UpdateDownload, _downloadUpdateInterval);
        }
    }
    
    void CompleteDownload(int job, Action<WWW> completer) {
        WWW www = UDownload._jobs[job]._www;
        switch (UDownload._jobs[job]._state) {
        case UDownload.State.Failed:
            caramel.SetError(Caramel.Error.DownloadFailed, www != null ? www.url : string.Empty);
            www = null;
            break;
        case UDownload.State.Cancelled:
            caramel.SetError(Caramel.Error.DownloadCancelled, www != null ? www.url : string.Empty);
            www = null;
            break;
        default:
            caramel.error = Caramel.Error.None;
            break;
        }
        if (completer != null) {
            completer(www);
        }
    }
    
    /// <summary>
    /// Advances the download queue once per timer tick and stops pumping when Iterate reports there
    /// is nothing left.
    /// </summary>
    void UpdateDownload() {
        if (UDownload.Iterate() == false) {
            RemoveHandler(ref caramel.OnUpdate, UpdateDownload);
        }
    }
    
    /// <summary>
    /// Clears the user's photo URL and cached file so the next DownloadPhoto fetches again, then
    /// passes the path (empty for null) to the native side with Key.Photo and Key.Initial.
    /// </summary>
    public void UploadPhoto(string path) {
        caramel.user._photo = null;
        if (_photoCaching) {
            string cacheDir = Application.temporaryCachePath + PhotosDirectory;
            string cachePath = cacheDir + '/' + caramel.user._number + ".png";
            if (File.Exists(cachePath)) {
                File.Delete(cachePath);
            }
        }
        CaramelString(path != null ? path : string.Empty, new long[]{Key.Photo, Key.Initial});
    }
    
    /// <summary>
    /// Queues a photo download for a user. A cached file is used through a file URL when caching is
    /// on. When the URL is unknown, the user joins the native batch and an empty URL is queued so
    /// FindPhotoSlot can fill it in.
    /// </summary>
    public void DownloadPhoto(ulong user, Action<Texture2D> __completer) {
        User __user = caramel.UserWith(user);
        string photoUrl = __user._photo;
        Action<int> completer = job => { CompletePhoto(job, __user, __completer); };
        Func<int, IEnumerator> finder = job => { return FindPhotoSlot(job, __user); }; 
    
        if (photoUrl != null) {
            if (_photoCaching) {
                string cacheDir = Application.temporaryCachePath + PhotosDirectory;
                Directory.CreateDirectory(cacheDir);
                 // Despite its name the variable now holds the full cache file path, the folder
                 // plus user number and ".png".
                 cacheDir += "/" + user + ".png";
                if (File.Exists(cacheDir)) {
                    photoUrl = "file://" + cacheDir;
                }
            }
            UDownload.Queue(photoUrl, completer, ValidatePhoto, finder);
        } else {
            if (_downloadUsers == null) {
                _downloadUsers = new List<User>();
            }
            _downloadUsers.Add(__user);
            UDownload.Queue(string.Empty, completer, ValidatePhoto, finder);
        }
        
        if (UDownload.justQueued) {
            TimedUpdater(UpdateDownload, _downloadUpdateInterval);
        }
        
    }
    
    /// <summary>
    /// Turns the finished job into a texture, or into null and an error. It resizes when needed and
    /// caches freshly fetched photos as PNG before calling the completer.
    /// </summary>
    void CompletePhoto(int job, User user, Action<Texture2D> completer) {
        WWW www = UDownload._jobs[job]._www;
        Texture2D texture = null;
        switch (UDownload._jobs[job]._state) {
        case UDownload.State.Failed:
            caramel.SetError(Caramel.Error.DownloadFailed, www != null ? www.url : string.Empty);
            break;
        case UDownload.State.Cancelled:
            caramel.SetError(Caramel.Error.DownloadCancelled, www != null ? www.url : string.Empty);
            break;
        default:
            caramel.error = Caramel.Error.None;
            texture = www.texture;
            LOG(1, "CaramelController.CompletePhoto,url=" + www.url + ",width=" + texture.width + ",height=" + texture.height);
            break;
        }
        if (texture != null) {
            int width = (int)_photoSize.x;
            int height = (int)_photoSize.y;
            // Resizing needs a positive target and both sides to differ; a 64x48 photo with a
            // 64x64 target is left as it is because its width already matches.
            if (width > 0 && height > 0 && width != texture.width && height != texture.height) {
                Texture2D sizeConverted = new Texture2D(width, height, texture.format, false);
                for (int y = 0; y < _photoSize.y; ++y) {
                    for (int x = 0; x < _photoSize.x; ++x) {
                        // Samples with normalized coordinates. For a 64x64 target, pixel (32, 16)
                        // reads the source at (0.5, 0.25) with bilinear filtering.
                        sizeConverted.SetPixel(x, y, texture.GetPixelBilinear(x / _photoSize.x, y / _photoSize.y));
                    }
                }
                sizeConverted.Apply(false, false);
                DestroyImmediate(texture);
                texture = sizeConverted;
            }
            // Only http fetches are written to the cache, so a photo loaded from a file URL is not
            // written back; write errors are ignored and the texture is still delivered.
            if (_photoCaching && www.url.StartsWith("http://")) {
                try {
                    FileStream cache = new FileStream(Application.temporaryCachePath + PhotosDirectory + '/' + user._number + ".png", FileMode.Create);
                    try {
                        byte[] png = texture.EncodeToPNG();
                        cache.Write(png, 0, png.Length);
                    } finally { if (cache != null) cache.Dispose(); }
                } catch (Exception) {
                }
            }
        }
        if (completer != null) {
            completer(texture);
        }
    }

    /// <summary>
    /// Share of finished downloads in the list at the head of the queue, for example 3 of 12 gives
    /// 0.25. An empty queue or a single download without a list reports 1.
    /// </summary>
    public float downloadProgress {
        get {
            if (UDownload._queue.Count > 0) {
                UDownloadList list = UDownload._queue[0]._list;
                if (list == null) {
                    return 1;
                } else {
                    return (float)list.downloads / list.count;
                }
            } else {
                return 1;
            }
        }
    }

    /// <summary>
    /// Downloads still pending in the head list; 0 when the queue is empty or the head entry has no
    /// list.
    /// </summary>
    public int downloadRemains {
        get { 
            if (UDownload._queue.Count > 0) {
                UDownload.Node node = UDownload._queue[0];
                if (node._list == null) {
                    return 0;
                } else {
                    return node._list.remains;
                }
            } else {
                return 0;
            }
        }
    }

    public int downloadFails {
        get { 
            if (UDownload._queue.Count > 0) {
                UDownloadList list = UDownload._queue[0]._list;
                if (list == null) {
                    return 0;
                } else {
                    return list._downloadFails;
                }
            } else {
                return 0;
            }
        }
    }

    public void DownloadUpdate(string mul, Action<WWW> completer) {
        DownloadUpdate(mul, completer, null, null);
    }

    public void DownloadUpdate(string mul, Action<WWW> completer, Action<string, object> loader) {
        DownloadUpdate(mul, completer, loader, null);
    }

    /// <summary>
    /// Builds the update URL as the Update host, port and path, then the list target name and the
    /// given list name, separated by slashes, and queues it as a list download whose assets are
    /// reported one by one through LoadUpdate.
    /// </summary>
    public void DownloadUpdate(string mul, Action<WWW> __completer, Action<string, object> __loader, Func<string, bool?> evaluator) {
        string url = "http://" + addresses[Address.Update] + ":" + ports[Address.Update] + uris[Address.Update] + '/' + UDownloadList.targetName + '/' + mul;
        UDownload.QueueList(url,
        (job) => { CompleteDownload(job, __completer); },
        (string asset, int job) => { LoadUpdate(asset, job, __loader); }, 
        evaluator
        );
        LOG(1, "DownloadUpdate(" + UDownload._queue.Count + "),url=" + url);

        if (UDownload.justQueued) {
            TimedUpdater(UpdateDownload, _downloadUpdateInterval);
        }
    }

    void LoadUpdate(string asset, int job, Action<string, object> loader) {
        UDownload.State state = UDownload._jobs[job]._state;
        switch (state) {
        case UDownload.State.Failed:
        case UDownload.State.Cancelled:
            if (UDownload._jobs[job]._retries < _downloadRetries) {
                UDownload._jobs[job]._retries += 1;
                return;
            } else {
                caramel.SetError(state == UDownload.State.Failed ? Caramel.Error.DownloadFailed : Caramel.Error.DownloadCancelled, asset);
            }
            break;
        default:
            caramel.error = Caramel.Error.None;
            break;
        }
        if (loader != null) {
            loader(asset, (state == UDownload.State.Failed) || (state == UDownload.State.Cancelled) ? null : UDownload._jobs[job]._www ?? (object)UDownload._jobs[job]._item._cachePath);
        }
        // Resets the retry count once the asset has been reported, so a later run of the same job
        // starts from zero.
        UDownload._jobs[job]._retries = 0;
    }

    /// <summary>
    /// Stops pumping downloads and drops the pending photo batch. When a native photo batch is
    /// already in flight, UpdatePhotoCancel is installed to drain its remaining replies before the
    /// queue is cancelled.
    /// </summary>
    public void CancelDownloads() {
        RemoveHandler(ref caramel.OnUpdate, UpdateDownload);
        if (_downloadUsers != null) {
            _downloadUsers = null;
        }
        if (_photoRequests != null) {
            AddHandler(ref caramel.OnUpdate, UpdatePhotoCancel);
        }
        UDownload.Cancel();
        LOG(1, "CancelDownloads(" + UDownload._queue.Count + ')');
    }
    
    /// <summary>
    /// Deletes every cached file under the temporary cache whose path contains ".unity3d", then
    /// clears Unity's own asset bundle cache.
    /// </summary>
    public void ClearDownloads() {
        foreach (string file in Directory.GetFiles(Application.temporaryCachePath, "*", SearchOption.AllDirectories)) {
            if (file.Contains(".unity3d")) {
                File.Delete(file);
            }
        }
        UnityEngine.Caching.CleanCache();
    }
    
    public void ClearPhotosCache() {
        string path = Application.temporaryCachePath + PhotosDirectory;
        if (Directory.Exists(path)) {
            Directory.Delete(path, true);
        }
    }

    /// <summary>
    /// Cache path recorded for an asset by earlier list downloads, or an empty string when the
    /// asset is not in the history.
    /// </summary>
    public string GetCachePath(string asset) {
        UDownloadList.Item item;
        if (UDownloadList._history.TryGetValue(asset, out item)) {
            return item._cachePath;
        } else {
            return string.Empty;
        }
    }

    public void ClearCachePath(string path) {
        if (Directory.Exists(path)) {
            Directory.Delete(path, true);
        } else if (File.Exists(path)) {
            File.Delete(path);
        }
    }

    /// <summary>
    /// Reloads a cached asset: bundle types through Unity's cache with the stored version, zipped
    /// types from the file path; unknown assets and other types give null.
    /// </summary>
    public WWW LoadFromCache(string asset) {
        UDownloadList.Item item;
        if (UDownloadList._history.TryGetValue(asset, out item)) {
            switch (item._bundle) {
            case UDownloadList.Bundle.CompressedBundle:
            case UDownloadList.Bundle.UncompressedBundle:
                return WWW.LoadFromCacheOrDownload(item._cachePath, item._version);
            case UDownloadList.Bundle.ZippedBundle:
            case UDownloadList.Bundle.ZippedRaw:
                return new WWW("file://" + item._cachePath);
            }
        }
        return null;
    }
    
    /// <summary>
    /// Drains a photo batch after cancellation. A null reply means the native side is not ready, so
    /// it tries again next tick. Each non-empty URL is stored on the user in request order,
    /// starting at index 3 after the three header keys, until an empty reply ends the batch.
    /// </summary>
    private void UpdatePhotoCancel() {
        string urlPart = CaramelString(null, new long[]{Key.Photos, Key.Continue});
        if (urlPart == null) {
            return;
        }
        int index = 3;
        while (urlPart != string.Empty) {
            caramel.UserWith((ulong)_photoRequests[index++])._photo = urlPart;
            urlPart = CaramelString(null, new long[]{Key.Photos, Key.Continue});
        }
        _photoRequests = null;
        RemoveHandler(ref caramel.OnUpdate, UpdatePhotoCancel);
        caramel.RemoveFlavor("Listing.Photo");
    }

    /// <summary>
    /// Finder coroutine for photo jobs. When the job has no URL, it waits for any earlier batch,
    /// sends the collected users to the native side and stores the returned URLs. It then checks
    /// hosts on the expected service domain against the photo endpoint's slot list and yields a
    /// boolean verdict, yielding null while waiting.
    /// </summary>
    IEnumerator FindPhotoSlot(int job, User user) {
        if (String.IsNullOrEmpty(UDownload._jobs[job]._url))
        {
            if (user._photo == null) {
                // A user whose number is not in the batch already in flight, while no new users
                // are queued, yields false.
                if (_downloadUsers == null && _photoRequests != null && Array.IndexOf<long>(_photoRequests, (long)user._number) < 0) {
                    yield return false;
                }
                // Only one batch may be in flight, so this waits until no conflicting
                // Listing.Photo is pending and the previous batch has cleared.
                while (caramel.IsMismatching("Listing.Photo") || _photoRequests != null) {
                    yield return null;
                }
                if (_downloadUsers != null) {
                    caramel.AddFlavor("Listing.Photo");
                    // Room for the three header keys, the users and the closing 0; two users give
                    // [Key.Photos, Key.Initial, sns, u1, u2, 0].
                    _photoRequests = new long[_downloadUsers.Count + 4];
                    int i = 0;
                    _photoRequests[i++] = Key.Photos;
                    _photoRequests[i++] = Key.Initial;
                    _photoRequests[i++] = (int)caramel._loggedSns;
                    for (; i - 3 < _downloadUsers.Count; i++) {
                        _photoRequests[i] = (long)_downloadUsers[i - 3]._number;
                    }
                    _photoRequests[i] = 0;
                    _downloadUsers = null;
                    i = 3;
                    // The first call sends the whole key array; each further URL comes from a
                    // Key.Continue read. A null reply waits a frame and an empty reply ends the
                    // batch, with URLs matched to users from index 3 on.
                    string photo = CaramelString(null, _photoRequests);
                    while (photo != string.Empty) {
                        if (photo != null) {
                            caramel.UserWith((ulong)_photoRequests[i++])._photo = photo;
                        } else {
                            yield return null;
                        }
                        photo = CaramelString(null, new long[]{Key.Photos, Key.Continue});
                    }
                    _photoRequests = null;
                    caramel.RemoveFlavor("Listing.Photo");
                }
            }
            if (user._photo == null) {
                yield return false;
            }
            UDownload._jobs[job]._url = user._photo;
        }
        // Takes the text after the first dot up to the next ':' or '/' as the remaining host name,
        // for example "a.b.c/x" gives "b.c". Hosts off the service domain, or URLs without such a
        // part, are accepted without a slot check.
        string server = UDownload._jobs[job]._url;
        int dot = server.IndexOf('.');
        if (dot < 0 || server.Length <= dot + 2) {
            yield return true;
        }
        server = server.Substring(dot + 1);
        int colon = server.IndexOf(':');
        if (colon < 0) {
            int slash = server.IndexOf('/');
            if (slash < 0) {
                yield return true;
            }
            colon = slash;
        }
        server = server.Substring(0, colon);
        if (!server.EndsWith("service.example")) {
            yield return true;
        }
        // Asks the photo endpoint for the user's photo slots, authorized with the current ticket
        // and the viewer's number.
        WWW www = new WWW("http://" + addresses[Address.Photo] + ':' + ports[Address.Photo] + uris[Address.Photo] + "profiles/" + user._number + "/slots?auth=" + caramel.validTicket + "&userNo=" + caramel.user._number);
        while (!www.isDone) {
            yield return null;
        }
        if (www.error == null) {
            string slots = www.text;
            int slot = slots.IndexOf("slotNo");
            www.Dispose();
            // "slotNo" is 6 characters, and its closing quote and colon bring the offset to 8, so
            // the check reads the first character of the value; the verdict is true only for a
            // value starting with 1 and a reply that also mentions photoUrl.
            yield return slot > 0 && slots[slot + 8] == '1' && slots.IndexOf("photoUrl") > 0;
        }
        www.Dispose();
    }

    /// <summary>
    /// Accepts a photo when the request had no error; downloaded photos (http) must also be larger
    /// than 32 pixels on both sides, while cached file URLs skip the size check.
    /// </summary>
    bool ValidatePhoto(int job) {
        WWW www = UDownload._jobs[job]._www;
        return www.error == null && (!www.url.StartsWith("http://") || (www.texture.width > 32 && www.texture.height > 32));
    }

    /// <summary>
    /// Key codes shared with the native bridge: negative codes for credentials and the message
    /// queue, small codes for profile and state fields, and Continue (30) for reading the next item
    /// of a list started with Initial (0).
    /// </summary>
    public class Key {
        public const long Application = -5;
        public const long Domain = -4;
        public const long Password = -3;
        public const long ID = -2;
        public const long Message = -1;
        public const long Initial = 0;
        public const long Config = 1;
        public const long Genuine = 2;
        public const long Secure = 3;
        public const long Ticket = 4;
        public const long Device = 5;
        public const long Country = 6;
        public const long Carrier = 7;
        public const long User = 8;
        public const long Hash = 9;
        public const long Age = 10;
        public const long Nick = 11;
        public const long Photo = 12;
        public const long Comment = 13;
        public const long Photos = 18;
        public const long Friends = 19;
        public const long Records = 20;
        public const long DebugLevel = 21;
        public const long LaunchingZone = 22;
        public const long UsePush = 23;
        public const long Continue = 30;
        public const long Mate = 31;
        public const long Extra = 32;
        public const long Value = 33;
    }

    /// <summary>
    /// Bug reporter installed in Awake. On the first logged exception it posts the report fields,
    /// version, message and call stack to the Bug endpoint, then removes itself from Unity logging
    /// so later exceptions send nothing.
    /// </summary>
    public void DefaultException(string condition, string stack, LogType type) {
        if (type != LogType.Exception) {
            return;
        }
        WWWForm form = new WWWForm();
        form.AddField("project", _bugReports[0]);
        form.AddField("subject", _bugReports[1]);
        form.AddField("version", _clientVersion);
        form.AddField("os_version", _bugReports[2]);
        form.AddField("model_name", _bugReports[3]);
        form.AddField("exception", condition);
        form.AddField("callstack", stack);
        WWW report = new WWW("http://" + addresses[Address.Bug] + ":" + ports[Address.Bug] + uris[Address.Bug], form);
        // UpdateReport waits for the post to finish and then quits the application, so an uncaught
        // exception ends the session once its report is sent.
        AddHandler(ref caramel.OnUpdate, () => { UpdateReport(report); });
        Application.RegisterLogCallback(null);
    }

    private void UpdateReport(WWW www) {
        if (!www.isDone) {
            return;
        }
        Debug.Log("UpdateReport," + www.url);
        www.Dispose();
        Application.Quit();
    }

    public static void NomadSignin(int sns) {
        jvalue[] arg = new jvalue[1];
        arg[0].i = sns;
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activitySignin, arg);
    }
    
    public static void CaramelFeed(int sns, string message, string image) {
        jvalue[] arg = new jvalue[3];
        arg[0].i = sns;
        arg[1].l = AndroidJNI.NewStringUTF(message);
        arg[2].l = AndroidJNI.NewStringUTF(image);
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityFeed, arg);
        AndroidJNI.DeleteLocalRef(arg[1].l);
        AndroidJNI.DeleteLocalRef(arg[2].l);
    }
    
    public static void CaramelMessage(int sns, ulong user, string message) {
        jvalue[] arg = new jvalue[3];
        arg[0].i = sns;
        arg[1].j = (long)user;
        arg[2].l = AndroidJNI.NewStringUTF(message);
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityMessage, arg);
        AndroidJNI.DeleteLocalRef(arg[2].l);
    }
    
    private static IntPtr _activityAuto = IntPtr.Zero;
    private static IntPtr _activityLogin = IntPtr.Zero;
    private static IntPtr _activityLogout = IntPtr.Zero;
    private static IntPtr _activityDefault = IntPtr.Zero;
    private static IntPtr _activityUser = IntPtr.Zero;
        private static IntPtr _activityOther = IntPtr.Zero;
    private static IntPtr _activityFriends = IntPtr.Zero;
    private static IntPtr _activityMessages = IntPtr.Zero;
    private static IntPtr _activityRankings = IntPtr.Zero;
    private static IntPtr _activityAchievements = IntPtr.Zero;
        private static IntPtr _activityCustomers = IntPtr.Zero;
        private static IntPtr _activityPromotions = IntPtr.Zero;
        private static IntPtr _activityHelp = IntPtr.Zero;
    private static IntPtr _activityWeb = IntPtr.Zero;
    private static IntPtr _activityGallery = IntPtr.Zero;
        private static IntPtr _activityRecord = IntPtr.Zero;
        private static IntPtr _activityAchieve = IntPtr.Zero;
    private static IntPtr _activityFriend = IntPtr.Zero;
    private static IntPtr _activityReport = IntPtr.Zero;
    private static IntPtr _activityStatus = IntPtr.Zero;
        private static IntPtr _activityPause = IntPtr.Zero;

    /// <summary>
    /// Starts native auto login under a Logging.In flavor marked Auto. The stored ticket is cleared
    /// first. Offline, LoginManualOnly is reported on a later frame and the flavor is dropped.
    /// </summary>
    public void TryAutoLogin() {
        Flavor flavor = caramel.AddFlavor("Logging.In");
        if (flavor == null) {
            return;
        }
        flavor["Auto"] = (Flavor.Ingredient)true;
        caramel.ticket = string.Empty;
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            OnetimeUpdater(() => {
                caramel.error = Caramel.Error.LoginManualOnly;
                caramel.RemoveFlavor(flavor);
            });
        } else {
            NomadLoad(NomadAuto);
        }
    }

    /// <summary>
    /// Manual login; offline it reports PlatformNotAvailable, turns auto login off and drops the
    /// flavor on a later frame.
    /// </summary>
    public void LaunchLogin() {
        Flavor flavor = caramel.AddFlavor("Logging.In");
        if (flavor == null) {
            return;
        }
        caramel.ticket = string.Empty;
        if (Application.internetReachability == NetworkReachability.NotReachable) {
            OnetimeUpdater(() => {
                caramel.error = Caramel.Error.PlatformNotAvailable;
                caramel.autoLogin = false;
                caramel.RemoveFlavor(flavor);
            });
        } else {
            NomadLoad(NomadLogin);
        }
    }

    /// <summary>
    /// Handles the native login reply. It closes the native loading state and the first-load phase,
    /// then checks the reply. An empty reply is LoginManualOnly for auto login and an unknown SILOS
    /// error otherwise. A parsed reply without errors resets the user's profile, asks the native
    /// side for fresh ID and genuine data, and starts UpdateLogin, which finishes the login later.
    /// </summary>
    public void _FinishLogin(string response) {
        caramel.RemoveFlavor("Loading.Nomad");
        Flavor first = caramel.GetFlavor("Loading.First");
        if (first != null) {
            if (caramel.HasFlavor("Loading.Main")) {
                // While Loading.Main is still present, DefaultLoading is attached to it so its
                // handler removes itself once that phase ends.
                FlavorHandler(ref caramel.OnFlavor, DefaultLoading, "Loading.Main");
            }
            caramel.RemoveFlavor("Loading.First");
        }
        Flavor flavor = caramel.GetFlavor("Logging.In");
        if (flavor == null) {
            return;
        }
        LOG(1, "_FinishLogin,auto={0},response={1}", (bool)flavor["Auto"], response);
        caramel.autoLogin = false;
        if (response == null || response.Length <= 0) {
            if ((bool)flavor["Auto"]) {
                caramel.autoLogin = false;
                caramel.error = Caramel.Error.LoginManualOnly;
            } else {
                caramel.SetError(int.MinValue, Caramel.Domain.SILOS, "UnknownSILOSError", string.Empty);
            }
        } else {
            Sugar.Parse(response);
            LOG(1, "Current Server={0}:{1}{2}", addresses[Address.Server], ports[Address.Server], uris[Address.Server]);
            LOG(1, "Current LCS={0}:{1}{2}", addresses[Address.LCS], ports[Address.LCS], uris[Address.LCS]);
            LOG(1, "Current Photo={0}:{1}{2}", addresses[Address.Photo], ports[Address.Photo], uris[Address.Photo]);
            if (caramel.noError) {
                caramel.autoLogin = (bool)flavor["Auto"];
                // The logged-in user's number comes from the native side with Key.User; age falls
                // back to 0 when the native side has none.
                User user = caramel.UserWith((ulong)CaramelLong(null, new long[]{Key.User}).Value);
                int? age = CaramelInt(null, new long[]{Key.Age});
                user._age = age.HasValue ? age.Value : 0;
                caramel.user = user;
                user._alias = null;
                user._moniker = null;
                user._photo = null;
                user._comment = null;
                // These Initial calls start the lists that UpdateUser and UpdateGenuine read back
                // with Key.Continue.
                CaramelString(null, new long[]{Key.ID, Key.Initial, (int)caramel._loggedSns});
                _genuine = null;
                CaramelString(null, new long[]{Key.Genuine, Key.Initial});
                _lastLobby = null;
                // Clearing _genuine and _lastLobby here makes UpdateLogin fetch both again for
                // this login.
                TimedUpdater(UpdateLogin, 0.05f);
                // With a Japanese locale, a unique report is sent now and then every 240 seconds;
                // any earlier timer is removed first so only one is running.
                if (locale == SystemLanguage.Japanese) {
                    RemoveHandler(ref caramel.OnUpdate, ReportUnique);
                    ReportUnique();
                    TimedUpdater(ReportUnique, 240f);
                }
                // Returning here keeps Logging.In alive until UpdateLogin completes; every failure
                // path below falls through to removing it.
                return;
            }
            if ((bool)flavor["Auto"]) {
                caramel.error = Caramel.Error.LoginManualOnly;
            } else {
                caramel.raiseError();
            }
        }
        caramel.RemoveFlavor(flavor);
    }

    /// <summary>
    /// Starts native logout under a Logging.Out flavor that remembers whether a reset was asked
    /// for.
    /// </summary>
    public void LaunchLogout(bool reset) {
        Flavor flavor = caramel.AddFlavor("Logging.Out", "Reset", reset);
        if (flavor == null) {
            return;
        }
        NomadLoad<bool>(NomadLogout, reset);
    }

    /// <summary>
    /// Handles the native logout reply. The ticket and friend marks are always cleared. A requested
    /// reset whose reply does not start with '1' is reported as LogoutFailed, and any other reply
    /// raises OnLogout. A missing Logging.Out flavor is created so the same path runs.
    /// </summary>
    public void _FinishLogout(string response) {
        caramel.RemoveFlavor("Loading.Nomad");
        caramel.ticket = string.Empty;
        foreach (User user in caramel.users.Values) {
            user._friend = false;
        }
        caramel.friends.Clear();
        Flavor flavor = caramel.GetFlavor("Logging.Out");
        if (flavor == null) {
            flavor = caramel.AddFlavor("Logging.Out");
        }
        if ((bool)flavor["Reset"] && (response == null || response.Length <= 0 || response[0] != '1')) {
            flavor["Reset"] = (Flavor.Ingredient)false;
            caramel.SetError(Caramel.Error.LogoutFailed, response);
        } else {
            caramel.OnLogout();
        }
        caramel.RemoveFlavor(flavor);
    }

    public void LaunchNomad() {
        NomadLoad(NomadDefault);
    }

    /// <summary>
    /// Handles the reply from a native screen. A social sign-in or feed in progress is closed
    /// first. An empty reply cancels a pending login on a later frame. Otherwise the reply is
    /// parsed and, while in a lobby, changed profile fields are sent to the lobby.
    /// </summary>
    public void _FinishNomad(string response) {
        LOG(1, "_FinishNomad,response={0}", response);
        Flavor flavor = caramel.GetFlavor("Loading.Social");
        if (flavor != null) {
            if (string.IsNullOrEmpty(response)) {
                flavor["Error"] = (Flavor.Ingredient)Caramel.Error.SocialNetworkFailed;
            }
            caramel.RemoveFlavor(flavor);
            caramel.RemoveFlavor("Loading.Nomad");
            return;
        }
        if (string.IsNullOrEmpty(response)) {
            flavor = caramel.GetFlavor("Logging.In");
            if (flavor != null) {
                OnetimeUpdater(() => {
                    caramel.error = Caramel.Error.LoginCancelled;
                    caramel.RemoveFlavor(flavor);
                });
            }
            caramel.RemoveFlavor("Loading.Nomad");
            return;
        }
        User user = caramel.user;
        // The profile is copied before parsing so the comparison below can tell whether the native
        // screen changed the nickname, comment or visibility flags.
        CYLERIX_LBBY_UpdateHSPInfoToS info = null;
        if (caramel.joinedLobby != null) {
            info = new CYLERIX_LBBY_UpdateHSPInfoToS();
            info.strNickname = user._nick;
            info.strToday = user._comment;
            info.bShowSex = user._genderPublic;
            info.bShowAge = user._agePublic;
        }
        Sugar.Parse(response);
        caramel.RemoveFlavor("Loading.Nomad");
        if (!caramel.noError) {
            caramel.raiseError();
            return;
        }
        if (caramel.joinedLobby == null) {
            return;
        }
        // Only a real change sends the update; otherwise the lobby receives nothing.
        if (info.strNickname != user._nick || info.strToday != user._comment || info.bShowSex != user._genderPublic || info.bShowAge != user._agePublic) {
            LOG(1, "_FinishNomad,update before={0}", info);
            info.strNickname = user._nick;
            info.strToday = user._comment;
            info.bShowSex = user._genderPublic;
            info.bShowAge = user._agePublic;
            LOG(1, "_FinishNomad,update after={0}", info);
            XLobbyRelay(info);
        }
    }

    public void LaunchUser() {
        NomadLoad(NomadUser);
    }

    public void LaunchUser(ulong user) {
        NomadLoad<ulong>(NomadOther, user);
    }

    public void LaunchUser(User user) {
        NomadLoad<ulong>(NomadOther, user._number);
    }

    public void LaunchFriends(bool adding) {
        NomadLoad<bool>(NomadFriends, adding);
    }

    public void LaunchMessages() {
        NomadLoad(NomadMessages);
    }

    public void LaunchRankings() {
        NomadLoad(NomadRankings);
    }

    public void LaunchAchievements() {
        NomadLoad(NomadAchievements);
    }

    public void LaunchCustomers() {
        NomadLoad(NomadCustomers);
    }

    public void LaunchHelp() {
        NomadLoad(NomadHelp);
    }

    /// <summary>
    /// Fetches the current ticket from the native side; an empty result makes _FinishResume log the
    /// user out.
    /// </summary>
    public string RefreshTicket() {
        return CaramelString(null, new long[]{Key.Ticket});
    }
    
    /// <summary>
    /// Sets the target frame rate and returns the value Unity reports after the change.
    /// </summary>
    public static int CaramelFrame(int frame) {
        Application.targetFrameRate = frame;
        return Application.targetFrameRate;
    }

    void OnGUI() {
        OnGUI_DEBUGVIEW();
    }

    public bool webLaunched {
        get { return _webLaunched; }
    }

    /// <summary>
    /// Shows or moves the native web view at the given rectangle; DestroyWeb passes -1 for every
    /// side and an empty URL.
    /// </summary>
    public static void CaramelWeb(int x, int y, int w, int h, string url) {
        jvalue[] arg = new jvalue[5];
        arg[0].i = x;
        arg[1].i = y;
        arg[2].i = w;
        arg[3].i = h;
        arg[4].l = AndroidJNI.NewStringUTF(url);
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityWeb1, arg);
        AndroidJNI.DeleteLocalRef(arg[4].l);
    }

    public void LaunchWeb(string title, string url) {
        CaramelController.NomadLoad<string, string>(NomadWeb, title, url);
    }

    public void LaunchWeb(string url) {
        LaunchWeb(url, (Func<string, bool>)null);
    }

    /// <summary>
    /// Opens the native web view with fixed view arguments (0, 0, 2, 0) and an optional URL filter.
    /// </summary>
    public void LaunchWeb(string url, Func<string, bool> filter) {
        LaunchWeb(0, 0, 2, 0, url, filter);
    }

    public void LaunchWeb(Rect rect, string url) {
        LaunchWeb(rect, url, null);
    }

    public void LaunchWeb(Rect rect, string url, Func<string, bool> filter) {
        LaunchWeb((int)rect.x, (int)rect.y, (int)rect.width, (int)rect.height, url, filter);
    }

    public void LaunchWeb(int x, int y, int w, int h, string url) {
        LaunchWeb(x, y, w, h, url, null);
    }

    /// <summary>
    /// Records that the view is open and keeps the filter for RedirectWeb before showing the page.
    /// </summary>
    public void LaunchWeb(int x, int y, int w, int h, string url, Func<string, bool> filter)
    {
        _webLaunched = true;
        _webFilter = filter;
        CaramelWeb(x, y, w, h, url);
    }

    public void DestroyWeb() {
        _webLaunched = false;
        _webFilter = null;
        CaramelWeb(-1, -1, -1, -1, string.Empty);
    }

    /// <summary>
    /// Follows a redirect only when no filter is set or the filter accepts the URL, reusing the
    /// same view arguments as LaunchWeb(url, filter).
    /// </summary>
    public void RedirectWeb(string url) {
        Console.WriteLine("Redirecting " + url + "...");
        if (_webFilter == null || _webFilter(url))
        {
            CaramelWeb(0, 0, 2, 0, url);
        }
    }
    
    /// <summary>
    /// These private handlers can be reached by name with SendMessage, as UpdateNomad does, and
    /// forward to the public _Finish methods.
    /// </summary>
    void FinishLogin(string response) {
        _FinishLogin(response);
    }

    void FinishLogout(string response) {
        _FinishLogout(response);
    }

    /// <summary>
    /// Runs the game callback, sets the frame rate to 60, then handles the reply.
    /// </summary>
    void FinishNomad(string response) {
        if (OnFinishNomad != null) {
            OnFinishNomad();
        }
        Application.targetFrameRate = 60;
        _FinishNomad(response);
    }

    void FinishPromotion(string response) {
        _FinishPromotion(response);
    }

    void FinishAlert(string response) {
        _FinishAlert(response);
    }

    void FinishPurchase(string response) {
        _FinishPurchase(response);
    }

    void FinishResume(string response) {
        _FinishResume(response);
    }

    #region Promotion
    public void PromotionStatus() {
        NomadPromote();
    }

    /// <summary>
    /// Only a non-empty promotion reply is parsed; an empty one is logged and otherwise ignored.
    /// </summary>
    public void _FinishPromotion(string response) {
        LOG(1, "_FinishPromotion,response={0}", response);
        if (string.IsNullOrEmpty(response) == false) {
            global::Sugar.Parse(response);
        }
    }

    /// <summary>
    /// Claims the reward of the pending Promoting.Reward flavor by sending its ID to the joined
    /// lobby; both the lobby and the flavor are required.
    /// </summary>
    public void XPromotionReward() {
        if (caramel.joinedLobby == null) {
            caramel.error = Caramel.Error.LobbyMissingJoin;
            return;
        }
        Flavor flavor = caramel.GetFlavor("Promoting.Reward");
        if (flavor == null) {
            caramel.error = Caramel.Error.PromotionMissingReward;
            return;
        }
        XLobbyRelay(MakeMessage<CYLERIX_COMM_Cross_PromotionToS>("nPromotionId", (int)flavor["ID"]));
    }

    public void PromotionReward() {
        NomadReward();
    }

    public void LaunchPromotion() {
        NomadPromotions();
    }
    #endregion

    #region Shop
    public void XShopList(string shop, string group) {
        XLobbyRelay(MakeMessage<CYLERIX_COMM_ShopItemListToS>(
                                        "strShopId", shop,
                                        "strItemGroupId", group,
				                        "nPayType", 1
                                        ));
    }

    /// <summary>
    /// Asks the lobby to deliver purchased items. During an in-app purchase the existing flavor
    /// covers the delivery; otherwise a Purchasing.Delivery flavor is added first and a refused
    /// flavor stops the call.
    /// </summary>
    public void XShopDeliver() {
        Flavor flavor = caramel.GetFlavor("Purchasing.InApp");
        if (flavor == null) {
            flavor = caramel.AddFlavor("Purchasing.Delivery");
            if (flavor == null)
				return;
        }
	    XLobbyRelay(MakeMessage<CYLERIX_COMM_ShopDeliveryItemToS>());
    }
    #endregion

    #region Purchase
    public static void NomadPurchase(string goods, ulong recipient) {
        jvalue[] arg = new jvalue[2];
        arg[0].l = AndroidJNI.NewStringUTF(goods);
        arg[1].j = (long)recipient;
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityPurchase, arg);
        AndroidJNI.DeleteLocalRef(arg[0].l);
    }

    /// <summary>
    /// Without a recipient the purchase expects lobby delivery; giving a recipient sets NoDelivery.
    /// </summary>
    public void LaunchPurchase(string goods) {
        LaunchPurchase(goods, 0ul, false);
    }

    public void LaunchPurchase(string goods, ulong recipient) {
        LaunchPurchase(goods, recipient, true);
    }

    public void LaunchPurchase(string goods, ulong recipient, bool noDelivery) {
        Flavor flavor = caramel.AddFlavor("Purchasing.InApp", "Goods", goods, "Recipient", recipient, "NoDelivery", noDelivery);
        if (flavor == null) {
            return;
        }
        CaramelController.NomadLoad<string,ulong>(NomadPurchase, goods, recipient);
    }

    /// <summary>
    /// Handles the native purchase reply; only "1" counts as success. A purchase that expects
    /// delivery asks the lobby for it, and without a lobby it reports PurchaseUndelivered. A
    /// NoDelivery purchase raises OnPurchase directly.
    /// </summary>
    public void _FinishPurchase(string response) {
        caramel.RemoveFlavor("Loading.Nomad");
        Flavor flavor = caramel.GetFlavor("Purchasing.InApp");
        if (flavor == null) {
            return;
        }
        if (response == "1") {
            if (!(bool)flavor["NoDelivery"]) {
                if (caramel.joinedLobby != null) {
                    // Set before delivery so OnApplicationPause keeps the listing flavor logic
                    // consistent with lobby-backed work.
                    flavor["InvalidOnDisconnect"] = (Flavor.Ingredient)true;
                    XShopDeliver();
                } else {
                    caramel.error = Caramel.Error.PurchaseUndelivered;
                    caramel.RemoveFlavor(flavor);
                }
            } else {
                caramel.OnPurchase((string)flavor["Goods"]);
                caramel.RemoveFlavor(flavor);
            }
        } else {
            caramel.error = Caramel.Error.PurchaseFailed;
            caramel.RemoveFlavor(flavor);
        }
    }
    #endregion
    
    #region SNS
    /// <summary>
    /// Posts an image to a social network under a Loading.Social flavor. For Facebook it keeps the
    /// message and image and signs in first when no token exists, otherwise it uploads right away.
    /// For KakaoTalk it writes the image to a temporary PNG and passes the file path to the native
    /// feed.
    /// </summary>
    public void FeedImage(Caramel.SNS sns, string message, Texture2D image) {
        Flavor flavor = caramel.AddFlavor("Loading.Social", "Service", (int)sns, "Feed", true);
        if (flavor == null) {
            return;
        }
        switch (sns) {
        case Caramel.SNS.Facebook:
            _feedMessage = message;
            _feedImage = image;
            if (caramel._facebookTicket.Length <= 0) {
                CaramelController.NomadLoad<int>(NomadSignin, (int)sns);
            } else {
                TimedUpdater(UpdateFacebook, 0.1f);
            }
            break;
        case Caramel.SNS.KakaoTalk:
            // 카카오톡은 이미지 업로드가 안되서, temporary file 에 저장한 후 file url 을 전달한다.
            string img = Application.temporaryCachePath + '/' + "__temporary_feed.png";
            // The texture is destroyed as soon as its PNG bytes exist, so the caller must not use
            // the image after this call.
            FileStream file = new FileStream(img, FileMode.Create);
            try {
                byte[] png = image.EncodeToPNG();
                DestroyImmediate(image);
                file.Write(png, 0, png.Length);
            } finally { if (file != null) file.Dispose(); }
            CaramelController.NomadLoad<int,string,string>(CaramelFeed, (int)sns, message, img);
            break;
        }
    }
    
    /// <summary>
    /// Pending Facebook post: message and image wait here until UpdateFacebook uploads them, and
    /// _feedWWW holds the upload request.
    /// </summary>
    private string _feedMessage = String.Empty;
    private Texture2D _feedImage = null;
    private WWW _feedWWW = null;
    
    /// <summary>
    /// Two-stage poller. Without an upload in flight it starts one from the pending image, or ends
    /// at once when there is none. Once the upload is done it sets or clears the error, disposes
    /// the request, removes the flavor and uninstalls itself.
    /// </summary>
    void UpdateFacebook() {
        Flavor flavor = caramel.GetFlavor("Loading.Social");
        if (_feedWWW == null) {
            if (_feedImage == null) {
                caramel.RemoveFlavor(flavor);
                RemoveHandler(ref caramel.OnUpdate, UpdateFacebook);
                return;
            }
            WWWForm form = new WWWForm();
            form.AddField("message", _feedMessage);
            // The image is encoded to PNG and destroyed before the request starts, so a second
            // tick cannot upload it again.
            form.AddBinaryData("source", _feedImage.EncodeToPNG(), "feedImage.png", "image/png");
            DestroyImmediate(_feedImage);
            _feedImage = null;
            _feedWWW = new WWW("https://graph.facebook.com/me/photos?access_token=" + caramel._facebookTicket, form);
        } else if (_feedWWW.isDone) {
            if (_feedWWW.error != null) {
                caramel.SetError(Caramel.Error.SocialNetworkFailed, _feedWWW.error);
            } else {
                caramel.error = Caramel.Error.None;
            }
            _feedWWW.Dispose();
            _feedWWW = null;
            caramel.RemoveFlavor(flavor);
            RemoveHandler(ref caramel.OnUpdate, UpdateFacebook);
        }
    }
    
    /// <summary>
    /// The native message goes to the user's alias read as a number; an alias that is not numeric
    /// sends 0.
    /// </summary>
    public void InstantMessage(Caramel.SNS sns, ulong user, string message) {
        long alias;
        long.TryParse(caramel.UserWith(user)._alias, out alias);
        CaramelMessage((int)sns, (ulong)alias, message);
    }

    /// <summary>
    /// Signs in to a social network without posting; Feed false tells FinishSignin to finish right
    /// away.
    /// </summary>
    public void LaunchSignin(Caramel.SNS sns) {
        Flavor flavor = caramel.AddFlavor("Loading.Social", "Service", (int)sns, "Feed", false);
        if (flavor == null) {
            return;
        }
        CaramelController.NomadLoad<int>(NomadSignin, (int)sns);
    }
    
    /// <summary>
    /// Handles the native sign-in reply. "SigninCancelled" and empty replies end with an error.
    /// Otherwise the service is marked signed in, a Facebook reply is stored as the access token,
    /// and a pending feed continues in UpdateFacebook.
    /// </summary>
    public void FinishSignin(string response) {
        caramel.RemoveFlavor("Loading.Nomad");
        LOG(1, "FinishSignin," + (response == "SigninCancelled" ? response : "***"));
        Flavor flavor = caramel.GetFlavor("Loading.Social");
        if (flavor == null) {
            return;
        }
        if (response == "SigninCancelled") {
            caramel.error = Caramel.Error.SocialNetworkCancelled;
            caramel.RemoveFlavor(flavor);
        } else {
            if (response.Length <= 0) {
                caramel.error = Caramel.Error.SocialNetworkFailed;
                caramel.RemoveFlavor(flavor);
            } else {
                Caramel.SNS sns = (Caramel.SNS)(int)flavor["Service"];
                caramel.SigninAs(sns);
                switch (sns) {
                case Caramel.SNS.Facebook:
                    // 페이스북은 시그인 하면 바로 ACCESS_TOKEN 이 넘어오므로 상관하지 않고 그대로 붙인다.
                    caramel._facebookTicket = response;
                    break;
                }
                if ((bool)flavor["Feed"]) {
                    TimedUpdater(UpdateFacebook, 0.1f);
                } else {
                    caramel.error = Caramel.Error.None;
                    caramel.RemoveFlavor(flavor);
                }
            }
        }
    }
    
    public void XFriendList(Caramel.SNS sns, int index) {
        _FriendList(sns, index, _friendLimit);
    }

    public void XFriendList(Caramel.SNS sns, int index, int count) {
        _FriendList(sns, index, count);
    }
    
    public void FriendList(Caramel.SNS sns) {
        _FriendList(sns, -1, -1);
    }
    
    /// <summary>
    /// SNS friend listing. Index 0 or below, or an empty cache, reloads the whole list from the
    /// native side and polls UpdateFriends. Otherwise, while in a lobby, the lobby is asked for
    /// details of the cached slice.
    /// </summary>
    private void _FriendList(Caramel.SNS sns, int index, int count) {
        Flavor flavor = caramel.AddFlavor("Listing.Friend", "Index", index, "Count", count);
        if (flavor == null) {
            return;
        }
        if (index <= 0 || caramel.friends.Count <= 0) {
            foreach (User user in caramel.users.Values) {
                user._friend = false;
            }
            caramel.friends.Clear();
            CaramelString(null, new long[]{Key.Friends,Key.Initial,(int)sns});
            TimedUpdater(UpdateFriends, 0.05f);
        } else if (caramel.joinedLobby != null) {
            CYLERIX_COMM_FriendInfoListBySnoListToS payload = new CYLERIX_COMM_FriendInfoListBySnoListToS();
            // Clamps the slice to the cached list: with 30 friends, index 25 and count 25, the
            // count becomes 5 and is written back to the flavor.
            if (count <= 0 || index + count > caramel.friends.Count) {
                count = caramel.friends.Count - index;
                flavor["Count"] = (Flavor.Ingredient)count;
            }
            for (int i = index; i < index + count; ++i) {
                payload.vecSno.Add((long)caramel.friends[i]._number);
            }
            flavor["InvalidOnDisconnect"] = (Flavor.Ingredient)true;
            XLobbyRelay(payload);
        } else {
            OnetimeUpdater(() => {
                caramel.error = Caramel.Error.LobbyMissingJoin;
                caramel.RemoveFlavor(flavor);
            });
        }
    }
    
    /// <summary>
    /// Reads friends from the native side one at a time until user number 0, marking each as a
    /// friend. A null read pauses until the next tick. A first reply of -1 skips reading. After the
    /// list is complete it either asks the lobby for the requested slice or reports the whole list.
    /// </summary>
    private void UpdateFriends() {
        Flavor flavor = caramel.GetFlavor("Listing.Friend");
        if (flavor == null) {
            RemoveHandler(ref caramel.OnUpdate, UpdateFriends);
            return;
        }
        long? user = CaramelLong(null, new long[]{Key.Friends,Key.Continue,Key.User});
        if (user == null) {
            return;
        }
        if (user != -1) {
            while (user != 0) {
                User friend = caramel.UserWith((ulong)user);
                friend._alias = CaramelString(null, new long[]{Key.Friends,Key.Continue,Key.ID});
                friend._hash = CaramelString(null, new long[]{Key.Friends,Key.Continue,Key.Hash});
                friend._moniker = CaramelString(null, new long[]{Key.Friends,Key.Continue,Key.Nick});
                friend._photo = CaramelString(null, new long[]{Key.Friends,Key.Continue,Key.Photo});
                friend._friend = true;
                friend._mate = (User.Mate)CaramelInt(null, new long[]{Key.Friends,Key.Continue,Key.Mate});
                LOG(1, "UpdateFriends,friend={0},nick={1},photo={2},mate={3}", friend._alias, friend._moniker, friend._photo, friend._mate);
                caramel.friends.Add(friend);
                user = CaramelLong(null, new long[]{Key.Friends,Key.Continue,Key.User});
                if (user == null) {
                    return;
                }
            }
            // An empty result still gets one placeholder entry (User._empty), so the count is at
            // least 1 and a later call does not reload again right away.
            if (caramel.friends.Count <= 0) {
                caramel.friends.Add(User._empty);
            }
        }
        LOG(1, "UpdateFriends,count=" + caramel.friends.Count);
        RemoveHandler(ref caramel.OnUpdate, UpdateFriends);
        if (_friendFilter != null) {
            _friendFilter.Preprocess();
        }
        if (_friendSorter != null) {
            _friendSorter.Preprocess();
        }
        // FriendList passes -1, which reports the full list with Index 0 and Count set to the list
        // size; a non-negative index sends a lobby request for that slice, leaving out entries
        // numbered 0.
        int index = (int)flavor["Index"];
        if (index >= 0 && caramel.friends.Count > 0) {
            if (caramel.joinedLobby != null) {
                CYLERIX_COMM_FriendInfoListBySnoListToS payload = new CYLERIX_COMM_FriendInfoListBySnoListToS();
                int count = (int)flavor["Count"];
                if (count <= 0 || index + count > caramel.friends.Count) {
                    count = caramel.friends.Count - index;
                    flavor["Count"] = (Flavor.Ingredient)count;
                }
                for (int i = index; i < index + count; ++i) {
                    User friend = caramel.friends[i];
                    if (friend._number != 0) {
                        payload.vecSno.Add((long)friend._number);
                    }
                }
                flavor["InvalidOnDisconnect"] = (Flavor.Ingredient)true;
                XLobbyRelay(payload);
            } else {
                caramel.error = Caramel.Error.LobbyMissingJoin;
                caramel.RemoveFlavor(flavor);
            }
        } else {
            flavor["Index"] = (Flavor.Ingredient)0;
            flavor["Count"] = (Flavor.Ingredient)caramel.friends.Count;
            caramel.OnUpdateFriends();
            caramel.RemoveFlavor(flavor);
        }
    }

    #endregion
    
    #region Alert
    /// <summary>
    /// Opens a native alert with title, message and up to three buttons, then deletes all five Java
    /// strings.
    /// </summary>
    public static void CaramelAlert(string title, string message, string cancel, string button1, string button2) {        
        jvalue[] arg = new jvalue[5];
        arg[0].l = AndroidJNI.NewStringUTF(title);
        arg[1].l = AndroidJNI.NewStringUTF(message);
        arg[2].l = AndroidJNI.NewStringUTF(cancel);
        arg[3].l = AndroidJNI.NewStringUTF(button1);
        arg[4].l = AndroidJNI.NewStringUTF(button2);
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityAlert, arg);
        AndroidJNI.DeleteLocalRef(arg[0].l);
        AndroidJNI.DeleteLocalRef(arg[1].l);
        AndroidJNI.DeleteLocalRef(arg[2].l);
        AndroidJNI.DeleteLocalRef(arg[3].l);
        AndroidJNI.DeleteLocalRef(arg[4].l);
    }
    
    public void LaunchAlert(string title, string message, string cancel, string button1, string button2) {
        // Null labels become empty strings; the message is passed as it is.
        CaramelController.CaramelAlert(title ?? string.Empty, message, cancel ?? string.Empty, button1 ?? string.Empty, button2 ?? string.Empty);
    }
    
    /// <summary>
    /// Passes the pressed button index to OnAlert; an unparsable reply reports button 0.
    /// </summary>
    public void _FinishAlert(string response) {
        int button;
        int.TryParse(response, out button);
        caramel.OnAlert(button);
    }
    #endregion

    #region Gallery
    public void LaunchGallery() {
        CaramelController.NomadLoad(NomadGallery);
    }

    public void FinishGallery(string response) {
        caramel.RemoveFlavor("Loading.Nomad");
        caramel.OnGallery(response);
    }
    #endregion
    
    #region Record
    public void RegisterRecord(int factor, double score) {
        CaramelController.NomadRecord(factor, score);
    }
    
    private static int _recordFactor;
    private static int _recordPeriod;
    private static FieldInfo _recordField;
    private static List<User> _recordUsers;
    
    /// <summary>
    /// Stores the record query and the public instance field on User that receives each value, then
    /// polls UpdateRecord every 0.05 seconds until the native side has answered.
    /// </summary>
    public void RequestRecords(int factor, int period, string field, List<User> users) {
        _recordFactor = factor;
        _recordPeriod = period;
        _recordField = typeof(User).GetField(field, BindingFlags.Instance | BindingFlags.Public);
        _recordUsers = users;
        TimedUpdater(UpdateRecord, 0.05f);
    }
    
    /// <summary>
    /// Sends the record query once no conflicting listing is pending. It then reads one value per
    /// user in list order, stores it as a double in the chosen field, sets users after the last
    /// value to 0, and clears its state.
    /// </summary>
    private static void UpdateRecord() {
        if (!caramel.HasFlavor("Listing.Record")) {
            if (caramel.IsMismatching("Listing.Record")) {
                return;
            }
            caramel.AddFlavor("Listing.Record");
            long[] args = new long[_recordUsers.Count + 4];
            int i = 0;
            args[i++] = Key.Records;
            args[i++] = Key.Initial;
            // Packs the factor into the low 32 bits and the period into the high 32 bits; factor 3
            // with period 7 gives 7 * 4294967296 + 3 = 30064771075.
            args[i++] = ((uint)_recordFactor) | (((long)_recordPeriod) << 32);
            for (; i - 3 < _recordUsers.Count; ++i) {
                args[i] = (long)_recordUsers[i-3]._number;
           }
            args[i] = 0;
            CaramelController.CaramelString(null, args);
        }
        long? number = CaramelController.CaramelLong(null, new long[]{Key.Records,Key.Continue,Key.Value});
        if (number == null) {
            return;
        }
        int j = 0;
        for (; j < _recordUsers.Count; ++j) {
            // The native side returns each score as the raw bit pattern of a double, so the long
            // is reinterpreted rather than converted.
            _recordField.SetValue(_recordUsers[j], BitConverter.Int64BitsToDouble((long)number));
            CaramelController.CaramelString(null, new long[]{Key.Records,Key.Continue,Key.Extra});
            number = CaramelController.CaramelLong(null, new long[]{Key.Records,Key.Continue,Key.Value});
            if (number == null)
                break;
        }
        for (++j; j < _recordUsers.Count; ++j) {
            _recordField.SetValue(_recordUsers[j], (double)0);
        }
        _recordField = null;
        _recordUsers = null;
        RemoveHandler(ref caramel.OnUpdate, UpdateRecord);
        caramel.RemoveFlavor("Listing.Record");
    }
    #endregion

    public void UnlockAchievement(string achievement) {
        CaramelController.NomadAchieve(achievement);
    }
    
    public void RegisterFriends(ulong[] users) {
        RegisterFriends(users, false);
    }
    
    /// <summary>
    /// Sends type 1 to register friends and type 2 to block them.
    /// </summary>
    public void RegisterFriends(ulong[] users, bool block) {
        NomadFriend(!block ? 1 : 2, users, users.Length);
    }

    public void ReportIndex(int index) {
        NomadReport(index);
    }

    /// <summary>
    /// Index -1 asks the native side for a unique report; _FinishLogin sends it on a timer for
    /// Japanese locales.
    /// </summary>
    public void ReportUnique() {
        NomadReport(-1);
    }
    
    #region Bonantza/P2P
    /// <summary>
    /// Peer networking is set up on room join only when this is on; the object also needs a
    /// NetworkView component.
    /// </summary>
    [UnityEngine.HideInInspector]
    public bool _peerEnable;
    [UnityEngine.HideInInspector]
    public int _peerConnections = 16;
    [UnityEngine.HideInInspector]
    public int _peerPort = 25000;
    /// <summary>
    /// Time at which peer setup started for the current room; its age is used as this peer's claim
    /// during super peer re-election.
    /// </summary>
    private float _peerTime = 0;

    /// <summary>
    /// Prepares peer networking for a joined room. It clears known peers, registers the flavor
    /// protocol and the join, leave, message and flavor handlers, and makes this user the super
    /// peer when creating the room or when alone in it.
    /// </summary>
    private void PeerJoinRoom(Room room) {
        if (_peerEnable) {
            if (GetComponent<NetworkView>() == null) {
                caramel.error = Caramel.Error.PeerMissingComponent;
                return;
            }
            if (_logLevel > 0) {
                Network.logLevel = NetworkLogLevel.Full;
            }
            caramel.peers.Clear();
            _peerTime = Time.realtimeSinceStartup;
            AddProtocol(typeof(FlavorMessage));
            AddHandler(ref caramel.OnJoinUser, JoinPeer);
            AddHandler(ref caramel.OnLeaveUser, LeavePeer);
            MessageHandler(ref caramel.OnMessages, this, "RemoteFlavor");
            FlavorHandler(ref caramel.OnFlavor, OnConnectingPeer, "Connecting.Peer");
            FlavorHandler(ref caramel.OnRemoteFlavor, RemoteConnectingPeer, "Connecting.Peer");
            FlavorHandler(ref caramel.OnFlavor, OnDisconnectedRoom, "Disconnected.Room");
            FlavorHandler(ref caramel.OnFlavor, OnRestoringPeer, "Restoring.Peer");
            FlavorHandler(ref caramel.OnRemoteFlavor, RemoteRestoringPeer, "Restoring.Peer");
            if (caramel.HasFlavor("Creating.Room") || room._users.Count == 1) {
                caramel.superPeer = caramel.user;
            }
        }
    }

    /// <summary>
    /// Only the super peer may start hosting; the Initiating.Peer flavor collects users who join
    /// meanwhile as Reservers.
    /// </summary>
    public void PeerInitiate() {
        if (!caramel.isSuperPeer) {
            LOG(1, "Only a super peer can initiate peer network!");
            return;
        }
        Flavor flavor = caramel.AddFlavor("Initiating.Peer", "Reservers", new ulong[0]);
        if (flavor != null) {
            PeerInitiate(flavor);
        }
    }

    public void PeerInitiate(Flavor flavor) {
        // Hosts with NAT when the machine has no public address; a failed start drops the flavor
        // it was started for.
        if (Network.InitializeServer(_peerConnections, _peerPort, !Network.HavePublicAddress()) != NetworkConnectionError.NoError) {
            caramel.RemoveFlavor(flavor);
        }
    }

    /// <summary>
    /// Announces this peer to everyone with a buffered RPC, so later arrivals also receive the
    /// mapping of view id and GUID to user number.
    /// </summary>
    void OnServerInitialized() {
        GetComponent<NetworkView>().RPC("PeerMap", RPCMode.AllBuffered, Network.AllocateViewID(), Network.player.guid, caramel.user._number.ToString());
    }

    /// <summary>
    /// Records a peer mapping on every machine. On the machine that sent the mapping, a pending
    /// initiate or restore then tells each reserver (and, when restoring, each known peer) how to
    /// connect, and removes that flavor.
    /// </summary>
    [RPC]
    private void PeerMap(NetworkViewID id, string guid, string user) {
        ulong number = ulong.Parse(user);
        LOG(1, "PeerMap,user=" + number + ",viewId=" + id + ",playerGuid=" + guid);
        caramel.OnConnectPeer(caramel.AddPeer(number, id, guid));
        if (number != caramel.user._number) {
            return;
        }
        Flavor flavor;
        switch (caramel.SwitchFlavor(out flavor, "Initiating.Peer", "Connecting.Peer", "Restoring.Peer")) {
        case "Initiating.Peer":
            foreach (ulong reserver in (ulong[])flavor["Reservers"]) {
                RelayConnectingPeer(caramel.UserWith(reserver));
            }
            break;
        case "Connecting.Peer":
            break;
        case "Restoring.Peer":
            foreach (ulong peer in (ulong[])flavor["Peers"]) {
                RelayConnectingPeer(caramel.UserWith(peer));
            }
            foreach (ulong reserver in (ulong[])flavor["Reservers"]) {
                RelayConnectingPeer(caramel.UserWith(reserver));
            }
            break;
        default:
            return;
        }
        caramel.RemoveFlavor(flavor);
    }

    /// <summary>
    /// Removes a peer by view id; an unknown id maps to the empty user and nothing happens.
    /// </summary>
    [RPC]
    private void PeerUnmap(NetworkViewID id) {
        User peer = caramel.PeerUser(id);
        LOG(1, "PeerUnmap,user=" + peer._number + ",viewId=" + id);
        if (peer == User._empty) {
            return;
        }
        caramel.OnDisconnectPeer(peer);
        caramel.RemovePeer(peer);
    }

    /// <summary>
    /// Finds the connection whose GUID matches the peer; when none matches it returns this
    /// machine's own player, which the relay RPCs use to drop the message.
    /// </summary>
    public NetworkPlayer PeerPlayer(NetworkViewID id) {
        string guid = caramel.PeerGUID(id);
        foreach (NetworkPlayer p in UnityEngine.Network.connections) {
            if (p.guid == guid) {
                return p;
            }
        }
        return UnityEngine.Network.player;
    }

    void PeerOnDestroy() {
        RemoveHandler(ref caramel.OnJoinUser, JoinPeer);
        RemoveHandlers(ref caramel.OnMessages, this);
        RemoveHandlers(ref caramel.OnFlavor, this);
        RemoveHandlers(ref caramel.OnRemoteFlavor, this);
    }

    /// <summary>
    /// A user who joins during an initiate or restore is queued as a reserver; at other times the
    /// super peer sends them connection details right away.
    /// </summary>
    private void JoinPeer(User peer) {
        LOG(1, "JoinPeer,peer=" + peer._number);
        Flavor flavor;
        switch (caramel.SwitchFlavor(out flavor, "Initiating.Peer", "Restoring.Peer")) {
        case "Initiating.Peer":
        case "Restoring.Peer":
            flavor.NewRecipe("Reservers", peer._number);
            break;
        default:
            if (caramel.isSuperPeer) {
                RelayConnectingPeer(peer);
            }
            break;
        }
    }

    /// <summary>
    /// Sends the newcomer this machine's address: the IP when it is public, otherwise the GUID for
    /// a NAT connection.
    /// </summary>
    private void RelayConnectingPeer(User peer) {
        LOG(1, "RelayConnectingPeer,peer=" + peer._number);
        Flavor flavor = new Flavor("Connecting.Peer");
        if (UnityEngine.Network.HavePublicAddress()) {
            flavor["SuperIP"] = (Flavor.Ingredient)UnityEngine.Network.player.ipAddress;
        } else {
            flavor["Super"] = (Flavor.Ingredient)UnityEngine.Network.player.guid;
        }
        XRoomRelay(peer, flavor);
    }
    
    /// <summary>
    /// A user who leaves is removed from the pending reservers, and during a restore also from the
    /// peer and time lists.
    /// </summary>
    void LeavePeer(User peer) {
        Flavor flavor;
        switch (caramel.SwitchFlavor(out flavor, "Initiating.Peer", "Restoring.Peer")) {
        case "Initiating.Peer":
            flavor.RemoveRecipe("Reservers", peer._number);
            break;
        case "Restoring.Peer":
            flavor.RemoveRecipe("Reservers", peer._number);
            flavor.RemoveRecipe("Peers", peer._number, "Times");
            break;
        }
    }
    
    public void XRoomRelay(params Flavor[] flavors) {
        byte[] payload = SaveFlavors(flavors);
        caramel.intError = caramel.joinedRoom._join.Req_SendRoom(payload, payload.Length);
    }
    
    public void XRoomRelay(User user, params Flavor[] flavors) {
        byte[] payload = SaveFlavors(flavors);
        caramel.intError = caramel.joinedRoom._join.Req_SendUser(user._room, payload, payload.Length);
    }
    
    public void RemoteFlavor(FlavorMessage message) {
        caramel.OnRemoteFlavor(message._flavor);
    }
    
    /// <summary>
    /// Handles a remote Connecting.Peer flavor. A hidden local one (made by PeerConnect before
    /// details arrived) takes the received ingredients and becomes active. A pending restore is
    /// replaced by the new connect flavor.
    /// </summary>
    public void RemoteConnectingPeer(Flavor flavor) {
        Flavor last;
        switch (caramel.SwitchFlavor(out last, "Connecting.Peer", "Restoring.Peer")) {
        case "Connecting.Peer":
            if (last.hidden) {
                last.AddIngredients(flavor.ingredients);
                last.active = true;
            }
            caramel.AddFlavor(flavor);
            break;
        case "Restoring.Peer":
            flavor.active = true;
            caramel.AddFlavor(flavor);
            caramel.RemoveFlavor(last);
            break;
        default:
            caramel.AddFlavor(flavor);
            break;
        }
    }
    
    /// <summary>
    /// Connects to the sender, who becomes the super peer, by GUID when given, otherwise by IP and
    /// the configured peer port.
    /// </summary>
    public void OnConnectingPeer(Flavor flavor) {
        if (flavor.gone) {
            return;
        }
        LOG(1, "OnConnectingPeer,sender=" + caramel.messagesSender._number + ",super=(" + (string)flavor["SuperIP"] + '/' + (string)flavor["Super"] + ")");
        caramel.superPeer = caramel.messagesSender;
        if (flavor["Super"] != null) {
            UnityEngine.Network.Connect((string)flavor["Super"]);
        } else {
            UnityEngine.Network.Connect((string)flavor["SuperIP"], _peerPort);
        }
    }

    /// <summary>
    /// Needs a NetworkView and no existing connection. It reuses a hidden Connecting.Peer flavor
    /// that already holds an address, otherwise it adds a new one and waits for the super peer's
    /// details.
    /// </summary>
    public void PeerConnect() {
        if (GetComponent<NetworkView>() == null) {
            caramel.error = Caramel.Error.PeerMissingComponent;
        } else if (UnityEngine.Network.peerType != NetworkPeerType.Disconnected) {
            caramel.error = Caramel.Error.PeerAlreadyConnected;
        } else {
            Flavor flavor = caramel.GetFlavor("Connecting.Peer");
            if (flavor == null || !flavor.hidden || (flavor["Super"] == null && flavor["SuperIP"] == null)) {
                caramel.AddFlavor("Connecting.Peer");
            } else {
                flavor.active = true;
                caramel.AddFlavor(flavor);
            }
        }
    }

    void OnPlayerConnected(NetworkPlayer player) {
        LOG(1, "OnPlayerConnected,player=" + player.guid);
    }
    
    void OnConnectedToServer() {
        GetComponent<NetworkView>().RPC("PeerMap", RPCMode.AllBuffered, Network.AllocateViewID(), Network.player.guid, caramel.user._number.ToString());
    }
    
    void OnFailedToConnect() {
    }

    void OnDisconnectedRoom(Flavor flavor) {
        if (!flavor.gone) {
            PeerDisconnect();
        }
    }

    public void PeerDisconnect() {
        if (UnityEngine.Network.peerType != NetworkPeerType.Disconnected) {
            UnityEngine.Network.Disconnect();
        }
    }

    /// <summary>
    /// Every peer is told to unmap the player who left.
    /// </summary>
    void OnPlayerDisconnected(NetworkPlayer player) {
        GetComponent<NetworkView>().RPC("PeerUnmap", RPCMode.All, caramel.PeerID(player.guid));
    }

    /// <summary>
    /// The hosting super peer drops its room connection unless the room is already disconnected. A
    /// client that lost the super peer starts a restore with every other room user, giving its own
    /// uptime since _peerTime as its claim and 0 for the others. It relays this to the room and
    /// applies it locally on the next frame.
    /// </summary>
    void OnDisconnectedFromServer(NetworkDisconnection info) {
        LOG(1, "CaramelPeer.OnDisconnectedFromServer,info=" + info);
        if (UnityEngine.Network.isServer) {
            if (caramel.HasFlavor("Disconnected.Room") == false) {
                caramel.joinedRoom._join.Disconnect();
            }                
        } else
        if (info == NetworkDisconnection.Disconnected || info == NetworkDisconnection.LostConnection) {
            User super = caramel.superPeer;
            caramel.OnDisconnectSuper();
            caramel.superPeer = User._empty;
            caramel.RemovePeers();
            Flavor flavor = new Flavor("Restoring.Peer", "Reservers", new ulong[0]);
            caramel.AddFlavor(flavor);
            foreach (User user in caramel.joinedRoom._users.Values) {
                if ((object)user != (object)super)
                    flavor.NewRecipe("Peers", user._number, "Times", (object)user == (object)caramel.user ? Time.realtimeSinceStartup - _peerTime : 0f);
            }
            XRoomRelay(flavor);
            LOG(1, "CaramelPeer.OnDisconnectedFromServer,Restoring phase 1");
            // Applying the local flavor a frame later lets it pass through the same merge as the
            // copies received from other peers.
            OnetimeUpdater(() => RemoteRestoringPeer(flavor));
        }
    }

    /// <summary>
    /// Merges another peer's restore flavor into the local hidden one, taking only non-zero times.
    /// Once every listed peer has a time, the local flavor is activated, which starts the election
    /// in OnRestoringPeer.
    /// </summary>
    void RemoteRestoringPeer(Flavor flavor) {
        Flavor last = caramel.GetFlavor("Restoring.Peer");
        if (last != null && last.hidden) {
            ulong[] peers = (ulong[])flavor["Peers"];
            float[] times = (float[])flavor["Times"];
            for (int i = 0; i < times.Length; ++i) {
                if (times[i] > 0) {
                    last.AddRecipe("Peers", peers[i], "Times", times[i]);
                    LOG(1, "CaramelPeer.RemoteRestoringPeer,peer=" + peers[i] + ",time=" + times[i]);
                }
            }
            times = (float[])last["Times"];
            for (int i = 0; i < times.Length; ++i) {
                if (times[i] == 0)
                    return;
            }
            last.active = true;
            LOG(1, "CaramelPeer.RemoteRestoringPeer,Restoring phase 2");
            caramel.AddFlavor(last);
        }
    }

    /// <summary>
    /// Elects the peer with the largest time as the new super peer; for times 12.5, 30.1 and 8.0
    /// the second peer wins, and on a tie the earlier peer stays. The winner hosts.
    /// </summary>
    void OnRestoringPeer(Flavor flavor) {
        if (flavor.gone) {
            return;
        }
        ulong[] peers = (ulong[])flavor["Peers"];
        float[] times = (float[])flavor["Times"];
        int index = 0;
        for (int i = 1; i < peers.Length; ++i) {
            if (times[index] < times[i])
                index = i;
        }
        LOG(1, "CaramelPeer.OnRestoringPeer,super=" + peers[index] + ",me=" + (peers[index] == caramel.user._number));
        if (peers[index] == caramel.user._number) {
            caramel.superPeer = caramel.user;
            PeerInitiate(flavor);
        }
    }

    /// <summary>
    /// Sends one or two flavors to a given peer through the host. Each flavor is saved to Base64
    /// and the host's _PeerRelay RPC forwards it; other counts send nothing.
    /// </summary>
    public void PeerRelay(User peer, params Flavor[] flavors) {
        string[] args = new string[flavors.Length];
        for (int i = 0; i < flavors.Length; ++i) {
            using (MemoryStream stream = new MemoryStream()) {
                BinaryWriter writer = new BinaryWriter(stream);
                flavors[i].Save(writer);
                writer.Close();
                args[i] = Convert.ToBase64String(stream.ToArray());
            }
        }
        switch (args.Length) {
        case 1:
            GetComponent<NetworkView>().RPC("_PeerRelay1", RPCMode.Server, caramel.PeerID(peer), caramel.PeerID(), args[0]);
            break;
        case 2:
            GetComponent<NetworkView>().RPC("_PeerRelay2", RPCMode.Server, caramel.PeerID(peer), caramel.PeerID(), args[0], args[1]);
            break;
        }
    }

    /// <summary>
    /// Host-side forwarder: messages for the host are handled here, others go to the receiver's
    /// connection, and a receiver with no matching connection is dropped.
    /// </summary>
    [RPC]
    private void _PeerRelay1(NetworkViewID receiver, NetworkViewID sender, string arg) {
        if (receiver != caramel.PeerID()) {
            NetworkPlayer player = PeerPlayer(receiver);
            if (player != UnityEngine.Network.player) {
                GetComponent<NetworkView>().RPC("PeerRelay1", player, sender, arg);
            }
        } else {
            PeerRelay1(sender, arg);
        }
    }
    
    [RPC]
    private void _PeerRelay2(NetworkViewID receiver, NetworkViewID sender, string arg0, string arg1) {
        if (receiver != caramel.PeerID()) {
            NetworkPlayer player = PeerPlayer(receiver);
            if (player != UnityEngine.Network.player) {
                GetComponent<NetworkView>().RPC("PeerRelay2", player, sender, arg0, arg1);
            }
        } else {
            PeerRelay2(sender, arg0, arg1);
        }
    }
    
    /// <summary>
    /// Rebuilds the flavor from Base64, attaches the sending peer as Sender and passes it to the
    /// remote flavor event.
    /// </summary>
    [RPC]
    private void PeerRelay1(NetworkViewID sender, string arg) {
        Flavor flavor = new Flavor();
        using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(arg))) {
            BinaryReader reader = new BinaryReader(stream);
            flavor.Load(reader);
            reader.Close();
        }
        flavor.Set<User>("Sender", caramel.PeerUser(sender));
        caramel.OnRemoteFlavor(flavor);
    }

    [RPC]
    private void PeerRelay2(NetworkViewID sender, string arg0, string arg1) {
        PeerRelay1(sender, arg0);
        PeerRelay1(sender, arg1);
    }
    
    /// <summary>
    /// Broadcast form of PeerRelay using the given RPC mode directly, without going through the
    /// host.
    /// </summary>
    public void PeerRelay(RPCMode mode, params Flavor[] flavors) {
        string[] args = new string[flavors.Length];
        for (int i = 0; i < flavors.Length; ++i) {
            using (MemoryStream stream = new MemoryStream()) {
                BinaryWriter writer = new BinaryWriter(stream);
                flavors[i].Save(writer);
                writer.Close();
                args[i] = Convert.ToBase64String(stream.ToArray());
            }
        }
        switch (args.Length) {
        case 1:
            GetComponent<NetworkView>().RPC("PeerRelay1", mode, caramel.PeerID(), args[0]);
            break;
        case 2:
            GetComponent<NetworkView>().RPC("PeerRelay2", mode, caramel.PeerID(), args[0], args[1]);
            break;
        }
    }

    /// <summary>
    /// Frames each flavor as a length, the flavor tag and the flavor data. A 0 placeholder is
    /// written first, then overwritten with the frame size minus the 4-byte length field. For a
    /// 20-byte flavor the frame is 28 bytes and the stored length is 24.
    /// </summary>
    public static byte[] SaveFlavors(Flavor[] flavors) {
        using (MemoryStream stream = new MemoryStream()) {
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(stream);
            foreach (Flavor flavor in flavors) {
                long offset = stream.Position;
                XDR.Translator.Serializer.SaveInt(writer, 0); // 메시지의 길이
                XDR.Translator.Serializer.SaveInt(writer, -9406842); // Flavor 태그
                flavor.Save(writer);
                int length = (int)(stream.Position - offset);
                // Seeks back to the placeholder, writes the length, then seeks forward by that
                // length to return to the end of the frame.
                writer.Seek(-length, SeekOrigin.Current);
                length = (int)(length - 4);
                writer.Write(length);
                writer.Seek(length, SeekOrigin.Current);
            }
            writer.Close();
            return stream.ToArray();
        }
    }
    #endregion
    
    #region Native
    private static IntPtr _activityPromote = IntPtr.Zero;
    private static IntPtr _activityReward = IntPtr.Zero;
    private static IntPtr _activityPurchase = IntPtr.Zero;
    
    public static void NomadPromote() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityPromote, new jvalue[0]);
    }
    
    public static void NomadReward() {
        AndroidJNI.CallStaticVoidMethod(_activityClass, _activityReward, new jvalue[0]);
    }
    
    private static IntPtr _activitySignin = IntPtr.Zero;
    
    private static IntPtr _activityFeed = IntPtr.Zero;
    private static IntPtr _activityMessage = IntPtr.Zero;

    private static IntPtr _activityAlert = IntPtr.Zero;
    
    /// <summary>
    /// Set by LaunchWeb and cleared by DestroyWeb; _webFilter holds the URL filter that RedirectWeb
    /// consults while the view is open.
    /// </summary>
    private bool _webLaunched = false;
    private static IntPtr _activityWeb1 = IntPtr.Zero;
    private Func<string, bool> _webFilter = null; 

    #endregion
}

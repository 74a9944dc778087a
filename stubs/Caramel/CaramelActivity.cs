// Stand-in for the phone platform of the Caramel SDK: the Java class com/mivanix/caramel/CaramelActivity
// that CaramelController reaches through AndroidJNI. It signs a local user in (or a guest), answers the user, friend
// and photo queries from what it holds and the records from the game server's, keeps a fed picture, answers the gallery with the picture the player
// picks, uploads the profile's photo to the photo service, leaves purchases unpaid, and shows no other native screen.
// Its answers (UnitySendMessage in the real platform) reach the "Caramel Controller" on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class CaramelActivity {
    public const string ClassName = "com/mivanix/caramel/CaramelActivity";

    // the local user (tests may change these before signing in)
    public static ulong UserNumber = 1000001;
    public static int Age = 20;
    public static string Alias = "local";
    public static string Nick = "Player";
    public static string DeviceId = "desktop-device";
    // the platform's account is signed in; false makes the player a guest until the player signs in (a test or run sets it)
    public static bool SignedIn = true;

    // the sign-in to a social network gives the local user's access token, unless the player cancels it (a test sets this)
    public static bool SigninCancels;

    // purchases stay unpaid; only a test sets this to let one pay
    public static bool PurchasesPay;

    // the phone's gallery, open from nomadGallery until the player picks a picture or leaves it (UnityPlayer.Pick)
    public static bool GalleryOpen;

    static readonly Queue<KeyValuePair<string, string>> _callbacks = new Queue<KeyValuePair<string, string>>();
    static readonly object _lock = new object();
    static bool _registered;
    static string _ticket = string.Empty;
    static Queue<double> _records = new Queue<double>();
    static readonly Queue<string> _photos = new Queue<string>();

    public static void Register() {
        if (_registered) return;
        _registered = true;
        AndroidJNI.RegisterClass(ClassName, Call);
    }

    // answers are delivered later by Pump, never from inside the call
    static void Answer(string method, string argument) {
        lock (_lock) {
            _callbacks.Enqueue(new KeyValuePair<string, string>(method, argument));
        }
    }

    // called from Caramel's per-frame pump: delivers what was queued before this frame
    public static void Pump() {
        KeyValuePair<string, string>[] due;
        lock (_lock) {
            if (_callbacks.Count == 0) return;
            due = _callbacks.ToArray();
            _callbacks.Clear();
        }
        foreach (KeyValuePair<string, string> callback in due) {
            GameObject target = GameObject.Find("Caramel Controller");
            if (target != null) {
                target.SendMessage(callback.Key, callback.Value, SendMessageOptions.DontRequireReceiver);
            } else if (Caramel.instance.controller != null) {
                Caramel.instance.controller.SendMessage(callback.Key, callback.Value, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    // a paid purchase: the store's receipt (user and goods) goes to the billing address (the controller's Launch address)
    static void Receipt(string goods) {
        CaramelController c = Caramel.instance.controller;
        if (c == null) return;
        string url = "http://" + c.addresses[CaramelController.Address.Launch] + ":" + c.ports[CaramelController.Address.Launch] + "/billing/paid";
        using (var http = new System.Net.Http.HttpClient())
            http.PostAsync(url, new System.Net.Http.StringContent("memberNo=" + UserNumber + "&goods=" + Uri.EscapeDataString(goods ?? ""))).Wait();
    }

    // the records of the users asked for (keys: Records, Initial, factor and period, the users' numbers, 0), one each,
    // as the game server holds them (its records service on the launch address)
    static double[] Records(long[] keys) {
        string users = string.Join(",", new ArraySegment<long>(keys, 3, Math.Max(0, keys.Length - 4)));
        double[] records = new double[Math.Max(keys.Length - 4, 1)];
        CaramelController c = Caramel.instance.controller;
        if (c == null) return records;
        string url = "http://" + c.addresses[CaramelController.Address.Launch] + ":" + c.ports[CaramelController.Address.Launch] + "/records?users=" + users;
        using (var http = new System.Net.Http.HttpClient()) {
            string[] lines = http.GetStringAsync(url).Result.Split('\n');
            for (int i = 0; i < records.Length && i < lines.Length; ++i) double.TryParse(lines[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out records[i]);
        }
        return records;
    }

    // a feed (SNS, message, picture file) goes through: the picture is kept in the program's data folder, and its
    // kept file is the answer; a picture that cannot be read fails it (an empty answer, as when the player cancels)
    static string Feed(string image) {
        if (string.IsNullOrEmpty(image) || !System.IO.File.Exists(image)) return string.Empty;
        string kept = System.IO.Path.Combine(Application.persistentDataPath, "feed-" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".png");
        System.IO.File.Copy(image, kept, true);
        return kept;
    }

    // the player picks a picture file in the open gallery, or leaves it with none picked (null): the gallery answers
    // the picture's path, or an empty answer (cancelled); false when no gallery is open
    public static bool Pick(string picture) {
        if (!GalleryOpen) return false;
        GalleryOpen = false;
        Answer("FinishGallery", picture ?? string.Empty);
        return true;
    }

    // the photo service, on the controller's photo address
    static string PhotoService(CaramelController c) {
        return "http://" + c.addresses[CaramelController.Address.Photo] + ":" + c.ports[CaramelController.Address.Photo];
    }

    // a user's photo on the photo service, as its slots name it
    static string PhotoUrl(long user) {
        return PhotoService(Caramel.instance.controller) + "/photos/" + user + ".png";
    }

    // the profile's photo goes to the local user's slot of the photo service, in a form as the feed's picture
    // ("source"); an empty path sends a form without a picture, which empties the slot
    static void Upload(string path) {
        CaramelController c = Caramel.instance.controller;
        if (c == null) return;
        WWWForm form = new WWWForm();
        if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
            form.AddBinaryData("source", System.IO.File.ReadAllBytes(path), System.IO.Path.GetFileName(path), "image/png");
        var content = new System.Net.Http.ByteArrayContent(form.data);
        content.Headers.TryAddWithoutValidation("Content-Type", (string)form.headers["Content-Type"]);
        string url = PhotoService(c) + c.uris[CaramelController.Address.Photo] + "profiles/" + UserNumber + "/slots?auth=" + _ticket + "&userNo=" + UserNumber;
        using (var http = new System.Net.Http.HttpClient())
            http.PostAsync(url, content).Wait();
    }

    static string Hex(int n) { return n.ToString("X"); }

    static string Counted(string s) { return Hex(s.Length) + ";" + s + ";"; }

    // Sugar login record: '1', separator, no error word, error code 0, ticket, the description (the game's
    // market page, on the launch address), server and LCS unchanged, the photo address as it is, then the
    // SNS sign-in state (signed in, or a guest: signed out of the default network) and the lock flag
    static string LoginRecord() {
        _ticket = "LOCAL-" + UserNumber.ToString("X");
        CaramelController c = Caramel.instance.controller;
        string market = c == null ? "0;" : Counted("http://" + c.addresses[CaramelController.Address.Launch] + ":" + c.ports[CaramelController.Address.Launch] + "/market");
        string record = "1;;0;" + Counted(_ticket) + market + "0;0;";
        if (c != null) {
            record += Counted(PhotoService(c) + c.uris[CaramelController.Address.Photo]) + (SignedIn ? "00" : "G0");
        }
        return record;
    }

    static object Call(string method, object[] args) {
        switch (method) {
        case "nomadLogin":
        case "nomadAuto":
            Answer("FinishLogin", LoginRecord());
            return null;
        case "nomadLogout":
            _ticket = string.Empty;
            Answer("FinishLogout", "1");
            return null;
        case "nomadDefault":
        case "nomadUser":
        case "nomadOther":
        case "nomadFriends":
        case "nomadMessages":
        case "nomadRankings":
        case "nomadAchievements":
        case "nomadCustomers":
        case "nomadHelp":
        case "nomadWeb":
            Answer("FinishNomad", string.Empty);
            return null;
        case "caramelFeed":
            Answer("FinishNomad", Feed(args[2] as string));
            return null;
        case "nomadGallery":
            GalleryOpen = true;
            return null;
        case "nomadSignin":
            // a sign-in to the default network signs the platform's account in
            if (!SigninCancels && Convert.ToInt32(args[0]) == (int)Caramel.SNS.Default) SignedIn = true;
            Answer("FinishSignin", SigninCancels ? "SigninCancelled" : "token-" + UserNumber);
            return null;
        case "nomadPause": {
                int counter = Convert.ToInt32(args[0]);
                if (counter > 0) Answer("FinishResume", counter.ToString());
            }
            return null;
        case "nomadPurchase":
            if (PurchasesPay) Receipt(args[0] as string);
            Answer("FinishPurchase", PurchasesPay ? "1" : "0");
            return null;
        case "caramelAlert":
            Answer("FinishAlert", "0");
            return null;
        case "caramelInt": {
                int? v = Query((long[])args[0]) as int?;
                return v.HasValue ? new int[] { v.Value } : null;
            }
        case "caramelLong": {
                long? v = Query((long[])args[0]) as long?;
                return v.HasValue ? new long[] { v.Value } : null;
            }
        case "caramelString":
            return Query((long[])args[0], args[1] as string) as string;
        default:
            // nomadStartup, nomadShutdown, nomadRecord, nomadAchieve, nomadFriend, nomadReport, nomadStatus,
            // nomadPromote, nomadReward, nomadPromotions, caramelMessage, caramelWeb: nothing to show
            return null;
        }
    }

    // the synchronous queries (keys: CaramelController.Key)
    static object Query(long[] keys, string value = null) {
        if (keys == null || keys.Length == 0) return null;
        long k0 = keys[0];
        long k1 = keys.Length > 1 ? keys[1] : long.MinValue;
        long k2 = keys.Length > 2 ? keys[2] : long.MinValue;
        switch (k0) {
        case CaramelController.Key.User: return (long)UserNumber;
        case CaramelController.Key.Age: return Age;
        case CaramelController.Key.Device: return DeviceId;
        case CaramelController.Key.Ticket: return _ticket;
        case CaramelController.Key.Config: return string.Empty;
        case CaramelController.Key.Message: return null;
        case CaramelController.Key.ID:
            return k1 == CaramelController.Key.Continue ? Alias : string.Empty;
        case CaramelController.Key.Hash:
            return UserNumber.ToString("x");
        case CaramelController.Key.Nick:
            return Nick;
        case CaramelController.Key.Photo:
            // the local user's photo on the photo service; a path given is uploaded there
            if (k1 == CaramelController.Key.Continue) return PhotoUrl((long)UserNumber);
            if (value != null) Upload(value);
            return string.Empty;
        case CaramelController.Key.Genuine:
            return k1 == CaramelController.Key.Continue ? "true" : string.Empty;
        case CaramelController.Key.Photos:
            // the photos of the users asked for (their numbers after the network, up to a 0), one an answer, then an empty one
            if (k1 != CaramelController.Key.Continue) {
                _photos.Clear();
                for (int i = 3; i < keys.Length && keys[i] != 0; i++) _photos.Enqueue(PhotoUrl(keys[i]));
            }
            return _photos.Count > 0 ? _photos.Dequeue() : string.Empty;
        case CaramelController.Key.Friends:
            if (k1 != CaramelController.Key.Continue) return string.Empty;
            if (k2 == CaramelController.Key.User) return -1L;
            if (k2 == CaramelController.Key.Mate) return 0;
            return string.Empty;
        case CaramelController.Key.Records:
            if (k1 != CaramelController.Key.Continue) {
                _records = new Queue<double>(Records(keys));
                return string.Empty;
            }
            if (k2 == CaramelController.Key.Value) {
                if (_records.Count == 0) return null;
                return BitConverter.DoubleToInt64Bits(_records.Dequeue());
            }
            return string.Empty;
        default:
            return null;
        }
    }
}

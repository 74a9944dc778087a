// Stand-in for the Caramel SDK's plain records: Lobby, Room, Notice and the shop Item, and the SDK's
// CaramelHelper namespace.
using System.Collections.Generic;
using XLO.Client;

public class Lobby {
    public ILobby _join;
    public ILobbyInfo _info;
    public uint _id;
    public int _userCount;
    public int _userMax;
    public List<Room> _rooms = new List<Room>();
}

public class Room {
    public IRoom _join;
    public uint _number;
    public Dictionary<ulong, User> _users = new Dictionary<ulong, User>();
}

public class Notice {
    // values of _type (GameGlobal.PNG_POPUP / PNG_IMAGE)
    public static class TYPE {
        public const int TEXT = 10201;
        public const int BANNER = 10301;
    }

    public long _sequence;
    public int _type;
    public string _text;
}

public class Item {
    public string _type;
    public string _goods;
    public int _totalCount;
    public int _remainCount;
    public long _price;
    public string _monetaryUnit;
}

namespace CaramelHelper {
}

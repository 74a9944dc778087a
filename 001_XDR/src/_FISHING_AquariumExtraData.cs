// AUTO GENERATED, DO NOT TOUCH!!!!

using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// Serializes an aquarium name plus a string-to-string map. The map goes out as a 4-byte count
/// followed by each key and its value, and Load rebuilds it from that count. GetLength mirrors
/// Save, counting the fixed 4 bytes for the count plus the size of each key and value.
/// </summary>
public sealed class _FISHING_AquariumExtraData : IMessage
{
	public const int nMsgID = 227979818;

	public override int GetID() { return nMsgID; }
	public override string GetName() { return "_FISHING_AquariumExtraData"; }

	public string strAquariumName;
	public Dictionary<string, string> mapExtra = new Dictionary<string, string>();


	public _FISHING_AquariumExtraData()
	{
		bSubMessageFlag = false;
	}

	public override int GetLength()
	{
		int nLength = 0;

		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength((int)nMsgID);	// packet header
		}

		nLength += Serializer.GetStringLength(strAquariumName, "utf-8");
		// Fixed at 4 because Save writes the count with BinaryWriter.Write(int), which always
		// emits four bytes.
		nLength += 4;	// map length
		foreach(var item in mapExtra)
		{
			nLength += Serializer.GetStringLength(item.Key, "utf-8");
			nLength += Serializer.GetStringLength(item.Value, "utf-8");
		}
		return nLength;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
		}

		Serializer.SaveString(stream, strAquariumName, "utf-8");
		// For two entries this writes 2 (on a little-endian host the bytes 00 00 00 02), then
		// key1, value1, key2, value2.
		stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
		foreach(var item in mapExtra)
		{
			Serializer.SaveString(stream, item.Key, "utf-8");
			Serializer.SaveString(stream, item.Value, "utf-8");
		}
		
		
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int msg = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msg != (int)nMsgID) { throw new XDRException("_FISHING_AquariumExtraData.Load() - Invalid message identifier"); }
		}

		strAquariumName = Serializer.LoadString(stream, "utf-8");
		// Clearing lets the same instance be loaded again without keeping old entries;
		// Dictionary.Add below throws if the stream repeats a key.
		mapExtra.Clear();
		int nLenmapExtra = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		for (int i = 0; i < nLenmapExtra; ++i)
		{
			String key =  Serializer.LoadString(stream, "utf-8");
			String value =  Serializer.LoadString(stream, "utf-8");
			mapExtra.Add(key, value);
		}
		
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	private bool bSubMessageFlag;
};

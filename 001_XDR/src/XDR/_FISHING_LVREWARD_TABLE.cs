/*
 * Maps an int key to a _FISHING_LVREWARD_BY_LV group and serializes the whole table as a count
 * followed by key-then-message pairs. The message ID comes first unless the sub-message flag is
 * set, and Load rebuilds the dictionary from scratch.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

namespace XDR
{

	//
	// _FISHING_LVREWARD_TABLE 
	// 
	public sealed class _FISHING_LVREWARD_TABLE : IMessage
	{
		public
		const int nMsgID = 81673754;

		private bool bSubMessageFlag;

		// Constructor
		public _FISHING_LVREWARD_TABLE()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return 81673754;
		}
		public override string GetName()
		{
			return "_FISHING_LVREWARD_TABLE";
		}

		// member
		public Dictionary<int, _FISHING_LVREWARD_BY_LV> mapRewardTable = new Dictionary<int, _FISHING_LVREWARD_BY_LV>();
		// Get Length

		public override int GetLength()
		{
			int nLen = 0;

			if (!bSubMessageFlag)
			{
				nLen += Serializer.GetIntLength(nMsgID);
			}

			// mapRewardTable

			nLen += 4;// the dictionary size

			// Each pair adds the int key's length plus the nested message's length, on top of the
			// 4-byte count.
			foreach (KeyValuePair<int, _FISHING_LVREWARD_BY_LV> valPair in mapRewardTable)
			{
				nLen += Serializer.GetIntLength(valPair.Key);
				nLen += Serializer.GetMessageLength(valPair.Value);
			}

			return nLen;
		}

		// save

		public override void Save(BinaryWriter stream)
		{
			if (!bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder((int)nMsgID));
			}

			// mapRewardTable
			stream.Write(IPAddress.HostToNetworkOrder(mapRewardTable.Count));
			foreach (KeyValuePair<int, _FISHING_LVREWARD_BY_LV> valPair in mapRewardTable)
			{
				Serializer.SaveInt(stream, valPair.Key);
				// Each key is written immediately before its group, which is the order Load reads
				// them back.
				Serializer.SaveMessage(stream, valPair.Value);
			}
		}
		// load
		public override void Load(BinaryReader stream)
		{
			if (!bSubMessageFlag)
			{
				int tmpMsgId = IPAddress.NetworkToHostOrder(stream.ReadInt32());

				if (tmpMsgId != nMsgID)
				{
					throw new XDRException("_FISHING_LVREWARD_TABLE.Load() - Invalid message identifier");
				}
			}

			// mapRewardTable
			mapRewardTable.Clear();
			int mapRewardTableLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < mapRewardTableLength; ++i)
			{
				int key;
				key = Serializer.LoadInt(stream);
				// A new group for each key, filled by LoadMessage, so no two keys share an
				// instance.
				_FISHING_LVREWARD_BY_LV val = new _FISHING_LVREWARD_BY_LV();
				Serializer.LoadMessage(stream, val);
				// Dictionary.Add throws if the stream repeats a key, which ends Load with the
				// table only partly rebuilt.
				mapRewardTable.Add(key, val);
			}
		}
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override bool GetSubMessageFlag()
		{
			return bSubMessageFlag;
		}
	} // class _FISHING_LVREWARD_TABLE
} // namespace XDR

/*
 * Groups a list of level-reward entries and serializes it as a count followed by each nested
 * _FISHING_LVREWARD_INFO, using the Serializer message helpers. The message ID comes first unless
 * the sub-message flag is set. Load clears the list and builds one new entry for each counted
 * element.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

namespace XDR
{

	//
	// _FISHING_LVREWARD_BY_LV 
	// 
	public sealed class _FISHING_LVREWARD_BY_LV : IMessage
	{
		public
		const int nMsgID = 227672810;

		private bool bSubMessageFlag;

		// Constructor
		public _FISHING_LVREWARD_BY_LV()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return 227672810;
		}
		public override string GetName()
		{
			return "_FISHING_LVREWARD_BY_LV";
		}

		// member
		public List<_FISHING_LVREWARD_INFO> vecRewardInfo = new List<_FISHING_LVREWARD_INFO>();
		// Get Length

		public override int GetLength()
		{
			int nLen = 0;

			if (!bSubMessageFlag)
			{
				nLen += Serializer.GetIntLength(nMsgID);
			}

			// vecRewardInfo

			nLen += 4;// the vector size;
			// The size is 4 for the count plus the GetMessageLength of each entry, so an empty
			// list adds only 4 after the header.
			foreach (IMessage val in vecRewardInfo)
			{
				nLen += Serializer.GetMessageLength(val);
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

			// vecRewardInfo
			stream.Write(IPAddress.HostToNetworkOrder(vecRewardInfo.Count));
			foreach (IMessage val in vecRewardInfo)
			{
				// Entries are written in list order, and Load adds them back in that same order.
				Serializer.SaveMessage(stream, val);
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
					throw new XDRException("_FISHING_LVREWARD_BY_LV.Load() - Invalid message identifier");
				}
			}

			// vecRewardInfo
			vecRewardInfo.Clear();
			int vecRewardInfoLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < vecRewardInfoLength; ++i)
			{
				// A new instance for each element keeps the entries from sharing state;
				// LoadMessage fills it before it is added.
				_FISHING_LVREWARD_INFO val = new _FISHING_LVREWARD_INFO();
				Serializer.LoadMessage(stream, val);
				vecRewardInfo.Add(val);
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
	} // class _FISHING_LVREWARD_BY_LV
} // namespace XDR

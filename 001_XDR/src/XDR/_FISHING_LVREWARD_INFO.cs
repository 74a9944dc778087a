/*
 * Describes one level reward and serializes it to a binary stream: a level, a reward item id
 * string, a count, an int flag and a list of reward item ids. GetLength, Save and Load handle the
 * fields in the same order, with the message ID first unless the sub-message flag is set. The type
 * is also nested inside _FISHING_LVREWARD_BY_LV lists.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

namespace XDR
{

	//
	// _FISHING_LVREWARD_INFO 
	// 
	public sealed class _FISHING_LVREWARD_INFO : IMessage
	{
		/// <summary>
		/// Compared by Load against the leading int of the stream; it must stay equal to GetID.
		/// </summary>
		public
		const int nMsgID = 39964602;

		/// <summary>
		/// When true, the ID header is omitted from the length, from Save and from Load.
		/// </summary>
		private bool bSubMessageFlag;

		// Constructor
		public _FISHING_LVREWARD_INFO()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return 39964602;
		}
		public override string GetName()
		{
			return "_FISHING_LVREWARD_INFO";
		}

		// member
		public int nLv;
		public string strRewardItemId;
		public long llRewardItemCount;
		public int nIsPost;
		public List<long> vecRewardItemId = new List<long>();
		// Get Length

		public override int GetLength()
		{
			int nLen = 0;

			if (!bSubMessageFlag)
			{
				nLen += Serializer.GetIntLength(nMsgID);
			}

			// nLv

			nLen += Serializer.GetIntLength(nLv);

			// strRewardItemId

			nLen += Serializer.GetStringLength(strRewardItemId, "utf-8");

			// llRewardItemCount

			nLen += Serializer.GetLongLength(llRewardItemCount);

			// nIsPost

			nLen += Serializer.GetIntLength(nIsPost);

			// vecRewardItemId

			nLen += 4;// the vector size;

			// Adds 4 for the count plus each id's long length; an empty list still adds 4.
			foreach (long val in vecRewardItemId)
			{
				nLen += Serializer.GetLongLength(val);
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

			// nLv
			Serializer.SaveInt(stream, nLv);
			// strRewardItemId
			Serializer.SaveString(stream, strRewardItemId, "utf-8");
			// llRewardItemCount
			Serializer.SaveLong(stream, llRewardItemCount);
			// nIsPost
			Serializer.SaveInt(stream, nIsPost);
			// vecRewardItemId
			stream.Write(IPAddress.HostToNetworkOrder(vecRewardItemId.Count));
			foreach (long val in vecRewardItemId)
			{
				Serializer.SaveLong(stream, val);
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
					// Thrown before any field is assigned, so the previous values survive a
					// mismatched ID.
					throw new XDRException("_FISHING_LVREWARD_INFO.Load() - Invalid message identifier");
				}
			}

			// nLv
			nLv = Serializer.LoadInt(stream);
			// strRewardItemId
			strRewardItemId = Serializer.LoadString(stream, "utf-8");
			// llRewardItemCount
			llRewardItemCount = Serializer.LoadLong(stream);
			// nIsPost
			nIsPost = Serializer.LoadInt(stream);
			// vecRewardItemId
			vecRewardItemId.Clear();
			// Read big-endian to match the count that Save writes. The preceding Clear makes a
			// reload replace the list, and a count of zero or less leaves it empty.
			int vecRewardItemIdLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < vecRewardItemIdLength; ++i)
			{
				long val;
				val = Serializer.LoadLong(stream);
				vecRewardItemId.Add(val);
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
	} // class _FISHING_LVREWARD_INFO
} // namespace XDR

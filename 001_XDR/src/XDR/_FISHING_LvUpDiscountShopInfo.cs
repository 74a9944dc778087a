/*
 * Holds one discount-shop entry and serializes it to a binary stream: an item id, an int discount
 * value, two prices and a string map. GetLength sizes the fields, Save writes them and Load reads
 * them in the same order, so any new field must be added to all three at the same position. The
 * message ID is written first unless the sub-message flag is set, and Load throws if the leading
 * ID does not match.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR.Translator;

namespace XDR
{

	//
	// _FISHING_LvUpDiscountShopInfo 
	// 
	public sealed class _FISHING_LvUpDiscountShopInfo : IMessage
	{
		/// <summary>
		/// The ID that heads the bytes; GetID returns the same number, so both must change
		/// together.
		/// </summary>
		public
		const int nMsgID = 129575482;

		/// <summary>
		/// When true, the ID header is skipped in GetLength, Save and Load alike.
		/// </summary>
		private bool bSubMessageFlag;

		// Constructor
		public _FISHING_LvUpDiscountShopInfo()
		{
			bSubMessageFlag = false;
		}
		public override int GetID()
		{
			return 129575482;
		}
		public override string GetName()
		{
			return "_FISHING_LvUpDiscountShopInfo";
		}

		// member
		public long llItemId;
		public int nDiscountPer;
		public long llAfterMoneyPrice;
		public long llAfterCashPrice;
		public Dictionary<string, string> mapExtra = new Dictionary<string, string>();
		// Get Length

		public override int GetLength()
		{
			int nLen = 0;

			if (!bSubMessageFlag)
			{
				nLen += Serializer.GetIntLength(nMsgID);
			}

			// llItemId

			nLen += Serializer.GetLongLength(llItemId);

			// nDiscountPer

			nLen += Serializer.GetIntLength(nDiscountPer);

			// llAfterMoneyPrice

			nLen += Serializer.GetLongLength(llAfterMoneyPrice);

			// llAfterCashPrice

			nLen += Serializer.GetLongLength(llAfterCashPrice);

			// mapExtra

			nLen += 4;// the dictionary size

			// The map adds 4 for its count plus the UTF-8 length of every key and value. An empty
			// map adds just 4.
			foreach (KeyValuePair<string, string> valPair in mapExtra)
			{
				nLen += Serializer.GetStringLength(valPair.Key, "utf-8");
				nLen += Serializer.GetStringLength(valPair.Value, "utf-8");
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

			// llItemId
			Serializer.SaveLong(stream, llItemId);
			// nDiscountPer
			Serializer.SaveInt(stream, nDiscountPer);
			// llAfterMoneyPrice
			Serializer.SaveLong(stream, llAfterMoneyPrice);
			// llAfterCashPrice
			Serializer.SaveLong(stream, llAfterCashPrice);
			// mapExtra
			stream.Write(IPAddress.HostToNetworkOrder(mapExtra.Count));
			// Pairs are written key first, then value, in the dictionary's enumeration order.
			foreach (KeyValuePair<string, string> valPair in mapExtra)
			{
				Serializer.SaveString(stream, valPair.Key, "utf-8");
				Serializer.SaveString(stream, valPair.Value, "utf-8");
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
					// Thrown before any field is read, so the existing values stay as they were.
					throw new XDRException("_FISHING_LvUpDiscountShopInfo.Load() - Invalid message identifier");
				}
			}

			// llItemId
			llItemId = Serializer.LoadLong(stream);
			// nDiscountPer
			nDiscountPer = Serializer.LoadInt(stream);
			// llAfterMoneyPrice
			llAfterMoneyPrice = Serializer.LoadLong(stream);
			// llAfterCashPrice
			llAfterCashPrice = Serializer.LoadLong(stream);
			// mapExtra
			mapExtra.Clear();
			// The Clear above means a reload replaces the map instead of merging into it. A count
			// of zero or less adds no pairs.
			int mapExtraLength = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < mapExtraLength; ++i)
			{
				string key;
				key = Serializer.LoadString(stream, "utf-8");
				string val;
				val = Serializer.LoadString(stream, "utf-8");
				// Add throws on a duplicate key from the stream, after the earlier fields have
				// already been overwritten.
				mapExtra.Add(key, val);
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
	} // class _FISHING_LvUpDiscountShopInfo
} // namespace XDR

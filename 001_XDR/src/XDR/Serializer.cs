/*
 * Encodes and decodes single XDR field values and nested messages for the message classes, which
 * call it in the same order from GetLength, Save and Load. The Length methods only predict sizes,
 * and the Save and Load pairs must match them byte for byte. Each nested-message call briefly
 * turns on the child's sub-message flag, so the child's ID is left out, and restores the flag
 * afterwards. Reads go through ReadBytes, which turns a short stream into an XDRException.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace XDR.Translator
{
    /// <summary>
    /// Reads and writes the field types of XDR messages (RFC 4506): every value is big-endian and
    /// takes a multiple of 4 bytes. Int, UInt, Short, Byte, SByte and Boolean take 4 bytes; Long,
    /// ULong and Double take 8; Float takes 4. A string is its byte count, then its bytes in the
    /// named encoding, then zero bytes up to a multiple of 4; a null string is written as an empty
    /// one. A nested message is written as a sub-message: its fields only, without its ID.
    /// </summary>
    public static class Serializer
    {
        #region Length

        /// <summary>
        /// Fixed sizes: the value is ignored, and only the type matters.
        /// </summary>
        public static int GetIntLength(int value)
        {
            return 4;
        }

        public static int GetUIntLength(uint value)
        {
            return 4;
        }

        public static int GetLongLength(long value)
        {
            return 8;
        }

        public static int GetULongLength(ulong value)
        {
            return 8;
        }

        /// <summary>
        /// Short, byte and sbyte take a full 4-byte word, like Int.
        /// </summary>
        public static int GetShortLength(short value)
        {
            return 4;
        }

        public static int GetByteLength(byte value)
        {
            return 4;
        }

        public static int GetSByteLength(sbyte value)
        {
            return 4;
        }

        public static int GetBooleanLength(bool value)
        {
            return 4;
        }

        public static int GetFloatLength(float value)
        {
            return 4;
        }

        public static int GetDoubleLength(double value)
        {
            return 8;
        }

        public static int GetStringLength(string value, string encodingName)
        {
            // A null counts as zero bytes, matching SaveString, so a null field takes just the
            // 4-byte length word.
            int nBytes = (value == null) ? 0 : GetEncoding(encodingName).GetByteCount(value);
            // For 5 bytes of text: 4 + 5 + 3 = 12.
            return 4 + nBytes + Padding(nBytes);
        }

        public static int GetMessageLength(IMessage message)
        {
            bool bSubMessageFlag = message.GetSubMessageFlag();
            // The flag is forced on so the nested message's own ID word is not counted. The
            // finally puts the caller's value back even if GetLength throws.
            message.SetSubMessageFlag(true);
            try
            {
                return message.GetLength();
            }
            finally
            {
                message.SetSubMessageFlag(bSubMessageFlag);
            }
        }

        #endregion

        #region Save

        public static void SaveInt(BinaryWriter stream, int value)
        {
            stream.Write(IPAddress.HostToNetworkOrder(value));
        }

        public static void SaveUInt(BinaryWriter stream, uint value)
        {
            // Cast to int only to reuse the 4-byte byte swap; LoadUInt casts the value back.
            stream.Write(IPAddress.HostToNetworkOrder((int)value));
        }

        public static void SaveLong(BinaryWriter stream, long value)
        {
            stream.Write(IPAddress.HostToNetworkOrder(value));
        }

        public static void SaveULong(BinaryWriter stream, ulong value)
        {
            // Cast to long to reuse the 8-byte swap; LoadULong casts it back.
            stream.Write(IPAddress.HostToNetworkOrder((long)value));
        }

        public static void SaveShort(BinaryWriter stream, short value)
        {
            // Widened to a full 4-byte word; short and sbyte are sign-extended and byte is
            // zero-extended.
            SaveInt(stream, value);
        }

        public static void SaveByte(BinaryWriter stream, byte value)
        {
            SaveInt(stream, value);
        }

        public static void SaveSByte(BinaryWriter stream, sbyte value)
        {
            SaveInt(stream, value);
        }

        public static void SaveBoolean(BinaryWriter stream, bool value)
        {
            SaveInt(stream, value ? 1 : 0);
        }

        public static void SaveFloat(BinaryWriter stream, float value)
        {
            // The float's raw bits are sent as an int, and LoadFloat rebuilds them with
            // Int32BitsToSingle, so the value comes back bit for bit.
            SaveInt(stream, BitConverter.SingleToInt32Bits(value));
        }

        public static void SaveDouble(BinaryWriter stream, double value)
        {
            SaveLong(stream, BitConverter.DoubleToInt64Bits(value));
        }

        public static void SaveString(BinaryWriter stream, string value, string encodingName)
        {
            // A null value is written exactly like an empty string.
            byte[] bytes = (value == null) ? new byte[0] : GetEncoding(encodingName).GetBytes(value);
            SaveInt(stream, bytes.Length);
            stream.Write(bytes);
            // A zero-filled array of 0 to 3 bytes brings the field to a 4-byte boundary.
            stream.Write(new byte[Padding(bytes.Length)]);
        }

        public static void SaveMessage(BinaryWriter stream, IMessage message)
        {
            bool bSubMessageFlag = message.GetSubMessageFlag();
            // As in GetMessageLength, the child writes its fields without its ID, and its flag is
            // restored even if Save throws.
            message.SetSubMessageFlag(true);
            try
            {
                message.Save(stream);
            }
            finally
            {
                message.SetSubMessageFlag(bSubMessageFlag);
            }
        }

        #endregion

        #region Load

        public static int LoadInt(BinaryReader stream)
        {
            return IPAddress.NetworkToHostOrder(ReadInt32(stream));
        }

        public static uint LoadUInt(BinaryReader stream)
        {
            // Reverses the cast in SaveUInt.
            return (uint)LoadInt(stream);
        }

        public static long LoadLong(BinaryReader stream)
        {
            byte[] bytes = ReadBytes(stream, 8);
            // BitConverter reads the 8 bytes in host order, then NetworkToHostOrder swaps them
            // where needed, so the big-endian value comes out right on any host.
            return IPAddress.NetworkToHostOrder(BitConverter.ToInt64(bytes, 0));
        }

        public static ulong LoadULong(BinaryReader stream)
        {
            return (ulong)LoadLong(stream);
        }

        public static short LoadShort(BinaryReader stream)
        {
            // Only the low bits are kept: a stored 70000 loads as 4464.
            return (short)LoadInt(stream);
        }

        public static byte LoadByte(BinaryReader stream)
        {
            return (byte)LoadInt(stream);
        }

        public static sbyte LoadSByte(BinaryReader stream)
        {
            return (sbyte)LoadInt(stream);
        }

        public static bool LoadBoolean(BinaryReader stream)
        {
            // Any nonzero word is true.
            return LoadInt(stream) != 0;
        }

        public static float LoadFloat(BinaryReader stream)
        {
            return BitConverter.Int32BitsToSingle(LoadInt(stream));
        }

        public static double LoadDouble(BinaryReader stream)
        {
            return BitConverter.Int64BitsToDouble(LoadLong(stream));
        }

        public static string LoadString(BinaryReader stream, string encodingName)
        {
            int nBytes = LoadInt(stream);
            // A negative length is rejected before any read.
            if (nBytes < 0)
            {
                throw new XDRException("Serializer.LoadString() - Invalid string length " + nBytes);
            }
            byte[] bytes = ReadBytes(stream, nBytes);
            // The padding is read and dropped so the next field starts aligned; its bytes are not
            // checked for zero.
            ReadBytes(stream, Padding(nBytes));
            return GetEncoding(encodingName).GetString(bytes);
        }

        /// <summary>
        /// The caller must pass a constructed message to fill. It reads only fields, since the flag
        /// is on, and the flag is restored even if Load throws.
        /// </summary>
        public static void LoadMessage(BinaryReader stream, IMessage message)
        {
            bool bSubMessageFlag = message.GetSubMessageFlag();
            message.SetSubMessageFlag(true);
            try
            {
                message.Load(stream);
            }
            finally
            {
                message.SetSubMessageFlag(bSubMessageFlag);
            }
        }

        #endregion

        private static Encoding GetEncoding(string encodingName)
        {
            return Encoding.GetEncoding(encodingName);
        }

        // Zero bytes that follow nBytes of string data up to the next multiple of 4.
        private static int Padding(int nBytes)
        {
            // 5 bytes gives (4 - 1) & 3 = 3; 8 bytes gives (4 - 0) & 3 = 0.
            return (4 - (nBytes & 3)) & 3;
        }

        private static int ReadInt32(BinaryReader stream)
        {
            // Returns the raw host-order int; LoadInt applies the byte swap.
            return BitConverter.ToInt32(ReadBytes(stream, 4), 0);
        }

        private static byte[] ReadBytes(BinaryReader stream, int count)
        {
            // BinaryReader.ReadBytes returns fewer bytes at the end of the stream rather than
            // throwing, so this check turns a short read into an XDRException.
            byte[] bytes = stream.ReadBytes(count);
            if (bytes.Length != count)
            {
                throw new XDRException("Serializer - Unexpected end of stream");
            }
            return bytes;
        }
    }
}

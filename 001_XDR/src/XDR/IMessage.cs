using System;
using System.IO;

namespace XDR
{
    /// <summary>
    /// Base of every XDR message and record. A message writes its 4-byte big-endian ID before its
    /// fields unless it is a sub-message (a record nested inside another message), and Load checks
    /// that ID. GetLength gives the number of bytes Save writes.
    /// </summary>
    public abstract class IMessage
    {
        public abstract int GetID();

        public abstract string GetName();

        public abstract int GetLength();

        public abstract void Save(BinaryWriter stream);

        public abstract void Load(BinaryReader stream);

        public abstract void SetSubMessageFlag(bool bSubMessageFlag);

        public abstract bool GetSubMessageFlag();
    }
}

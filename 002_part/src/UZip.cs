using System.IO;
using System.IO.Compression;

/// <summary>
/// Reads a zip held in memory, one local entry at a time, through System.IO.Compression.
/// </summary>
public class UZip
{
	public class Entry
	{
		public ZipArchiveEntry _entry;

		/// <summary> Uncompressed size in bytes. </summary>
		public long Size { get { return _entry.Length; } }
	}

	public class Archive
	{
		ZipArchive _zip;
		int _next;

		public Archive(byte[] bytes)
		{
			_zip = new ZipArchive(new MemoryStream(bytes, false), ZipArchiveMode.Read);
		}

		/// <summary> The next entry of the archive, or null after the last one. </summary>
		public Entry ReadLocal()
		{
			if(_next >= _zip.Entries.Count)
				return null;
			Entry entry = new Entry();
			entry._entry = _zip.Entries[_next++];
			return entry;
		}

		/// <summary> Writes the entry's uncompressed bytes into the stream. </summary>
		public void ExtractLocal(Entry entry, Stream stream)
		{
			using(Stream data = entry._entry.Open())
				data.CopyTo(stream);
		}
	}
}

// Stand-in for the game's server: the update files. A pack "<name>.mul" is the folder update/<name>
// beside the master data; its list and its files are made from the folder's files as the engine stand-in reads
// bundles (JSON, see stubs/UnityEngine AssetBundle): the list is a GameObject with a UDownloadList of every file
// (zipped bundles), each file "<path with / as _>.unity3d.bytes.unity3d" is a bundle whose TextAsset is a zip of
// the bundle of the file's own asset (a .txt gives a TextAsset named like the file, other kinds a blank asset).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using XDR;

namespace GameServer;

public partial class Game
{
	const string ZippedFile = ".unity3d.bytes.unity3d";

	// name: "<target>/<file>" as the Caramel Controller asks for it; null when there is no such file
	public static byte[] UpdateFile(string folder, string name)
	{
		string file = name.Substring(name.LastIndexOf('/') + 1);
		if (file.EndsWith(".mul"))
		{
			string pack = Path.Combine(folder, file.Substring(0, file.Length - 4));
			if (!Directory.Exists(pack)) return null;
			var items = PackFiles(pack).Select(f => new { _path = f.Key, _version = Version(f.Value), _bundle = "ZippedBundle" }).ToList();
			return Bundle(new { type = "GameObject", name = file.Substring(0, file.Length - 4), components = new Dictionary<string, object> { { "UDownloadList", new { _immediate = false, _items = items } } } });
		}
		if (file.EndsWith(ZippedFile) && Directory.Exists(folder))
		{
			string item = file.Substring(0, file.Length - ZippedFile.Length);
			foreach (string pack in Directory.GetDirectories(folder))
				foreach (KeyValuePair<string, string> f in PackFiles(pack))
					if (f.Key.Replace('/', '_') == item)
					{
						MemoryStream zip = new MemoryStream();
						using (ZipArchive a = new ZipArchive(zip, ZipArchiveMode.Create, true))
						using (Stream s = a.CreateEntry(Path.GetFileName(f.Key)).Open())
						{
							byte[] inner = Bundle(Asset(f.Value));
							s.Write(inner, 0, inner.Length);
						}
						return Bundle(new { type = "TextAsset", name = item, base64 = Convert.ToBase64String(zip.ToArray()) });
					}
		}
		return null;
	}

	// the pack's files: path inside the pack (with '/') -> file
	static SortedDictionary<string, string> PackFiles(string pack)
	{
		SortedDictionary<string, string> files = new SortedDictionary<string, string>(StringComparer.Ordinal);
		foreach (string f in Directory.GetFiles(pack, "*", SearchOption.AllDirectories))
			files[Path.GetRelativePath(pack, f).Replace(Path.DirectorySeparatorChar, '/')] = f;
		return files;
	}

	// a file's version: changes with its content
	static int Version(string file)
	{
		int v = 17;
		foreach (byte b in File.ReadAllBytes(file)) v = unchecked(v * 31 + b);
		return (v & 0x7FFFFFF) + 1;
	}

	static object Asset(string file)
	{
		string name = Path.GetFileNameWithoutExtension(file);
		switch (Path.GetExtension(file).ToLowerInvariant())
		{
		case ".txt": return new { type = "TextAsset", name, text = File.ReadAllText(file) };
		case ".mp3": case ".wav": case ".ogg": return new { type = "AudioClip", name };
		case ".png": return new { type = "Texture2D", name };
		default:
			string text = File.ReadAllText(file);	// a JSON file is its own asset
			return text.StartsWith("{") ? JsonDocument.Parse(text).RootElement : new { type = "GameObject", name };
		}
	}

	static byte[] Bundle(object mainAsset) { return Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { mainAsset })); }

	// ---- the requests only CaramelTest sends (TutorialFinish, MoveAcuarium and MoveQuestAchieveMain have no reply)
	void On(Ctx c, CYLERIX_FISHING_SetCharacterInfoToS m)
	{
		c.p.info.nCharacterGender = m.nCharacterGender;
		CYLERIX_FISHING_SetCharacterInfoToC r = new CYLERIX_FISHING_SetCharacterInfoToC { llMemberNo = c.p.no };
		foreach (_FISHING_ITEM i in c.p.items)
		{
			if (i.nEqipSlot == 0) continue;
			r.lstItemList.AddLast(i);
			if (i.nEqipSlot == (int)ITEM_SLOT.HAIR) r.llDefaultHairItemID = i.llItemId;
		}
		c.push.Add(r);
	}

	void On(Ctx c, CYLERIX_FISHING_MoveGameMainToS m) { c.push.Add(new CYLERIX_FISHING_MoveGameMainToC { strResult = "" }); }

	// the fish leaves the keepnet (fish tank); the reply carries the released fish
	void On(Ctx c, CYLERIX_FISHING_RELEASE_FishToS m)
	{
		_FishTankFishInfo fish = c.p.info.lstFishTank.FirstOrDefault(f => f.llFishSeq == m.llFishSeq);
		CYLERIX_FISHING_RELEASE_FishToC r = new CYLERIX_FISHING_RELEASE_FishToC { strResult = "" };
		if (fish == null) r.nResult = 1;
		else
		{
			c.p.info.lstFishTank.Remove(fish);
			r.fishTank = fish;
		}
		c.push.Add(r);
	}

	// the shop's one-day goods
	void On(Ctx c, CYLERIX_FISHING_MoveShopToS m)
	{
		_ONEDAY_GOODS d = OneDay();
		c.push.Add(new CYLERIX_FISHING_MoveShopToC { llOneDayItemId = d.llOneDayID, nFishType = d.nFishType, nFishAddValueRatio = d.nFishAddValueRatio });
	}
}

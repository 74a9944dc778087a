using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;
using Xunit;

// UDownload against the update server stand-in on 127.0.0.1: files from its update folder, a list
// manifest (an asset bundle holding a UDownloadList) with its items beside it.
[Collection("game")]
public class UDownloadTests : IDisposable
{
    readonly GameServer.Server server = new GameServer.Server();
    readonly string url;

    public UDownloadTests()
    {
        server.updateFolder = Path.Combine(Path.GetTempPath(), "udownload-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Path.Combine(server.updateFolder, "Android"));
        server.Start(0, 0);
        url = "http://127.0.0.1:" + server.HttpPort + "/update/";
    }

    public void Dispose()
    {
        server.Stop();
        Directory.Delete(server.updateFolder, true);
    }

    void Put(string name, string text) { File.WriteAllText(Path.Combine(server.updateFolder, name), text); }

    // Polls as the controller's updater does, until no slot waits any more.
    static void Drain()
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (UDownload.Iterate())
        {
            Assert.True(clock.Elapsed.TotalSeconds < 10, "downloads still waiting");
            System.Threading.Thread.Sleep(5);
        }
    }

    // The validator decides: the same server answer passes one validator and fails another.
    [Fact]
    public void DownloadedFileIsKeptOnlyWhenTheValidatorPassesIt()
    {
        Put("notice.txt", "hello");
        var seen = new Dictionary<string, string>();
        Func<int, bool> saysHello = job => UDownload._jobs[job]._www.text == "hello";
        Func<int, bool> saysBye = job => UDownload._jobs[job]._www.text == "bye";
        UDownload.Queue(url + "notice.txt", job => seen["hello"] = UDownload._jobs[job]._state + ":" + UDownload._jobs[job]._www.text, saysHello);
        UDownload.Queue(url + "notice.txt", job => seen["bye"] = UDownload._jobs[job]._state.ToString(), saysBye);
        Drain();

        Assert.Equal("Downloading:hello", seen["hello"]);
        Assert.Equal("Failed", seen["bye"]);
    }

    // A file the server does not have is an HTTP error: the download is Cancelled, with the error.
    [Fact]
    public void MissingFileIsCancelled()
    {
        string state = null, error = null;
        UDownload.Queue(url + "missing.txt", job => { state = UDownload._jobs[job]._state.ToString(); error = UDownload._jobs[job]._www.error; });
        Drain();

        Assert.Equal("Cancelled", state);
        Assert.StartsWith("404", error);
    }

    // A list of a missing item, a bundle and a zipped file, fetched one at a time: the missing item
    // counts as failed and the next item is still fetched; the zipped file is unpacked into the
    // cache and recorded in the history; the caller's completer runs once, at the end.
    [Fact]
    public void ListDownloadsItsItemsAndCountsTheFailedOne()
    {
        Put("Android/pack.mul", "{\"mainAsset\": {\"type\": \"GameObject\", \"name\": \"pack\", \"components\": {\"UDownloadList\": {\"_immediate\": true, \"_items\": ["
            + "{\"_path\": \"data/missing\", \"_version\": 1, \"_bundle\": \"CompressedBundle\"},"
            + "{\"_path\": \"data/fish\", \"_version\": 1, \"_bundle\": \"CompressedBundle\"},"
            + "{\"_path\": \"data/map\", \"_version\": 3, \"_bundle\": \"ZippedRaw\"}]}}}}");
        Put("Android/data_fish.unity3d", "{\"mainAsset\": {\"type\": \"TextAsset\", \"name\": \"fish\", \"text\": \"fish data\"}}");
        var zip = new MemoryStream();
        using (var archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
        using (var entry = new StreamWriter(archive.CreateEntry("map.txt").Open()))
            entry.Write("map data");
        Put("Android/data_map.bytes.unity3d", "{\"mainAsset\": {\"type\": \"TextAsset\", \"name\": \"map\", \"base64\": \"" + Convert.ToBase64String(zip.ToArray()) + "\"}}");

        var loaded = new List<string>();
        UDownloadList list = null;
        int completed = 0;
        int slots = UDownload._count;
        UDownload._count = 1;
        try
        {
            UDownload.QueueList(url + "Android/pack.mul", job => completed++,
                (path, job) =>
                {
                    var j = UDownload._jobs[job];
                    list = j._node._list;
                    loaded.Add(path + ":" + j._state + (path == "data/fish" ? ":" + ((TextAsset)j._www.assetBundle.mainAsset).text : ""));
                },
                path => true);
            Drain();
        }
        finally { UDownload._count = slots; }

        Assert.Equal(new[] { "data/missing:Cancelled", "data/fish:Downloading:fish data", "data/map:Downloading" }, loaded);
        Assert.Equal(1, completed);
        Assert.Equal(1, list._downloadFails);
        Assert.Equal(2, list._downloadSucceeds);
        Assert.Equal("map data", File.ReadAllText(UDownloadList._history["data/map"]._cachePath));
        Assert.Equal(Path.Combine(Application.temporaryCachePath, "data_map"), UDownloadList._history["data/map"]._cachePath);
    }

    // Three slots share a list of four items: its completer runs once, when the last item is in, not while
    // items are still downloading in the other slots.
    [Fact]
    public void ListSharedBySlotsCompletesOnceItsLastItemIsIn()
    {
        var items = new List<string>();
        for (int i = 0; i < 4; i++)
        {
            items.Add("{\"_path\": \"data/fish" + i + "\", \"_version\": 1, \"_bundle\": \"CompressedBundle\"}");
            Put("Android/data_fish" + i + ".unity3d", "{\"mainAsset\": {\"type\": \"TextAsset\", \"name\": \"fish\", \"text\": \"fish\"}}");
        }
        Put("Android/shoal.mul", "{\"mainAsset\": {\"type\": \"GameObject\", \"name\": \"shoal\", \"components\": {\"UDownloadList\": {\"_immediate\": true, \"_items\": [" + string.Join(",", items) + "]}}}}");
        var loaded = new List<string>();
        var loadedAtCompletion = new List<int>();
        int slots = UDownload._count;
        UDownload._count = 3;
        try
        {
            UDownload.QueueList(url + "Android/shoal.mul", job => loadedAtCompletion.Add(loaded.Count), (path, job) => loaded.Add(path), path => true);
            Drain();
        }
        finally { UDownload._count = slots; }

        Assert.Equal(new[] { 4 }, loadedAtCompletion);
    }
}

using System;
using System.IO;
using System.Linq;
using XDR;
using Xunit;

public class XdrTests
{
    // Every message's GetLength is the count of bytes its Save writes, and Load reads them all back.
    [Fact]
    public void EveryMessageSavesItsLengthAndLoadsBack()
    {
        var types = typeof(ProtocolID).Assembly.GetTypes()
            .Where(t => typeof(IMessage).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null).ToList();
        Assert.True(types.Count > 400);
        foreach (var t in types) {
            var msg = (IMessage)Activator.CreateInstance(t);
            var ms = new MemoryStream();
            msg.Save(new BinaryWriter(ms));
            Assert.True(msg.GetLength() == ms.Length, t.Name);
            ms.Position = 0;
            ((IMessage)Activator.CreateInstance(t)).Load(new BinaryReader(ms));
            Assert.True(ms.Position == ms.Length, t.Name);
        }
    }

    // The master-data cache: a message saved with the game's own helper loads back with its nested items and text.
    [Fact]
    public void CachedMessageKeepsNestedItemsAndText()
    {
        var msg = new CYLERIX_FISHING_ItemUseToC { nResult = 7, strResult = "낚시 ok" };
        msg.lstItemList.AddLast(new _FISHING_ITEM { llItemId = 1234567890123, nTotCount = 3, strMetaData = "abc", dRefundPrice = 1.5 });
        string path = Path.Combine(Path.GetTempPath(), "xdr-" + Guid.NewGuid() + ".fmi");
        CUtility.SaveMessageToFile(msg, path);
        var back = CUtility.LoadMessageFromFile<CYLERIX_FISHING_ItemUseToC>(path);
        File.Delete(path);
        Assert.Equal(7, back.nResult);
        Assert.Equal("낚시 ok", back.strResult);
        var item = back.lstItemList.Single();
        Assert.Equal(1234567890123, item.llItemId);
        Assert.Equal(3, item.nTotCount);
        Assert.Equal("abc", item.strMetaData);
        Assert.Equal(1.5, item.dRefundPrice);
    }

    // A message read where another was saved is refused, not misread.
    [Fact]
    public void LoadingAnotherMessageThrows()
    {
        var ms = new MemoryStream();
        new CYLERIX_FISHING_ItemUseToC().Save(new BinaryWriter(ms));
        ms.Position = 0;
        Assert.Throws<XDRException>(() => new CYLERIX_FISHING_MemberItemListToC().Load(new BinaryReader(ms)));
    }

    // The network layer's registry turns a payload of several framed messages back into those messages, in order.
    [Fact]
    public void RegistryDecodesFramedMessagesInOrder()
    {
        var payload = XLO.Client.Wire.SaveMessages(new IMessage[] {
            new CYLERIX_FISHING_ItemUseToC { nResult = 1 }, new CYLERIX_FISHING_MemberItemListToC(), new CYLERIX_FISHING_ItemUseToC { nResult = 2 } });
        var back = XLO.Client.Wire.LoadMessages(payload);
        Assert.Equal(new[] { typeof(CYLERIX_FISHING_ItemUseToC), typeof(CYLERIX_FISHING_MemberItemListToC), typeof(CYLERIX_FISHING_ItemUseToC) }, back.Select(m => m.GetType()));
        Assert.Equal(2, ((CYLERIX_FISHING_ItemUseToC)back[2]).nResult);
    }
}

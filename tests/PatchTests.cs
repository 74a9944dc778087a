using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

// The Patch library's jobs, each through its own classes on the engine stand-in. The engine is one
// per process, so these run in the "game" collection beside the game session: each test makes its
// own objects, runs a few frames and destroys them.
[Collection("game")]
public class PatchTests : IDisposable
{
    readonly ITestOutputHelper output;
    readonly List<GameObject> made = new List<GameObject>();
    public PatchTests(ITestOutputHelper output) { this.output = output; }

    // Whatever a test made goes, also when it fails, so no half-built UI is left to the next frames.
    public void Dispose()
    {
        Input.touches = new Touch[0];
        foreach (GameObject go in made) UnityEngine.Object.Destroy(go);
        PlayerLoop.Frame();
    }

    // The scene data the library reads by name: one 256x256 atlas with a 64x32 sprite, a 32x32
    // slice source and a 24x24 nine-slice source, and a 20 px font.
    static PatchTests()
    {
        var go = new GameObject(PatchWorker.ResourcesName);
        var res = go.AddComponent<PatchResources>();
        var atlas = new PatchWorker.Atlas("patch_test", new Texture2D(256, 256), false, 3);
        atlas._maps[0] = new Rect(0, 0, 64, 32);
        atlas._maps[1] = new Rect(64, 0, 32, 32);
        atlas._maps[2] = new Rect(96, 0, 24, 24);
        res._atlases = new List<PatchWorker.Atlas> { atlas };
        res._localizedAtlases = new List<PatchWorker.Atlas>();
        res._atlasLocales = new List<int>();
        res._fonts = new List<PatchFont> { new PatchFont(20f, 0f, false, "(Default)") };
        res._strings = new List<string> { "" };
        res._localizedStrings = new List<string>();
        res._stringLocales = new List<int>();
        PatchWorker.Instantiate();
        UnityEngine.Object.Destroy(go);
    }

    // An object as a scene holds it: inactive until its components have their values.
    GameObject Make(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        made.Add(go);
        return go;
    }

    // A block with its one sorter slot (the shader its batches draw with).
    static PatchBlock AddBlock(GameObject go)
    {
        var block = go.AddComponent<PatchBlock>();
        block._cached = new[] { new PatchCache.Params { _shader = Shader.Find("Patch Transparent"), _color = Color.white } };
        return block;
    }

    static Mesh[] Meshes(PatchBlock block)
    {
        var meshes = new List<Mesh>();
        foreach (Transform child in block.transform) meshes.Add(child.GetComponent<MeshFilter>().mesh);
        return meshes.ToArray();
    }

    // A sprite (one quad), a 3-slice (three) and a 9-slice (nine) on one atlas batch into one mesh.
    [Fact]
    public void SpritePiecesBatchIntoOneMesh()
    {
        var block = AddBlock(Make("pieces"));
        block.gameObject.SetActive(true);
        var frames = block.AddGroup()._frames;
        block.AddFrame(PatchBehaviour.Type.Sprite, "icon", frames);
        block.AddFrame(PatchBehaviour.Type.Sprite3, "bar", frames);
        block.AddFrame(PatchBehaviour.Type.Sprite9, "panel", frames);
        var bar = block.FindPiece<PatchBlock.Sprite3>("bar", frames);
        bar._cap = new Vector2(8, 8);
        block.InvalidatePiece(bar, map: 1, width: 120, height: 32);
        var panel = block.FindPiece<PatchBlock.Sprite9>("panel", frames);
        panel._edge = new Vector4(8, 8, 8, 8);
        block.InvalidatePiece(panel, map: 2, width: 100, height: 50, pivot: TextAnchor.MiddleCenter, position: new Vector3(0, -100, 0));

        for (int i = 0; i < 2; i++) PlayerLoop.Frame();

        Mesh[] meshes = Meshes(block);
        Assert.Single(meshes);
        Assert.Equal(13 * 4, meshes[0].vertices.Length);
        Assert.Equal(13 * 6, meshes[0].triangles.Length);
        var bounds = new Bounds(meshes[0].vertices[0], Vector3.zero);
        foreach (Vector3 v in meshes[0].vertices) bounds.Encapsulate(v);
        Assert.Equal(new Vector3(-50, -125, 0), bounds.min);
        Assert.Equal(new Vector3(120, 0, 0), bounds.max);
    }

    // A marked-up text: the colour escape tints the words after it, the width wraps the words
    // into lines of the font's height, and each letter is one quad of the font's glyph atlas.
    [Fact]
    public void MarkedTextWrapsIntoLinesAndTintsTheMarkedWords()
    {
        var block = AddBlock(Make("text"));
        block.gameObject.SetActive(true);
        var frames = block.AddGroup()._frames;
        block.AddFrame(PatchBehaviour.Type.Text, "body", frames);
        var body = block.FindPiece<PatchBlock.Text>("body", frames);
        body._wordWrap = true;
        block.InvalidatePiece(body, width: 100, text: "Hello RGBA(1,0,0,1)world foo bar");

        for (int i = 0; i < 2; i++) PlayerLoop.Frame();

        Assert.Equal("Hello \uFFFFworld foo bar", body._formed);
        Assert.Equal(3, body._patch._lineCount);
        Assert.Equal(new Vector2(100, 60), body._patch._extent);
        Mesh[] meshes = Meshes(block);
        Assert.Single(meshes);
        Color32[] colors = meshes[0].colors32;
        Assert.Equal(16 * 4, colors.Length);
        int red = 0, white = 0;
        foreach (Color32 c in colors)
            if (c.Equals(new Color32(255, 0, 0, 255))) red++;
            else if (c.Equals(new Color32(255, 255, 255, 255))) white++;
        Assert.Equal("worldfoobar".Length * 4, red);
        Assert.Equal("Hello".Length * 4, white);
    }

    // Tags: a colour tag tints the word up to its closing tag, a bold tag whose font the bank
    // lacks keeps the text's font, and no tag is drawn as letters.
    [Fact]
    public void TaggedTextTintsTheTaggedWord()
    {
        var block = AddBlock(Make("tagged"));
        block.gameObject.SetActive(true);
        var frames = block.AddGroup()._frames;
        block.AddFrame(PatchBehaviour.Type.Text, "body", frames);
        var body = block.FindPiece<PatchBlock.Text>("body", frames);
        block.InvalidatePiece(body, text: "Hello <c=red>world</c> <b>foo</b>");

        for (int i = 0; i < 2; i++) PlayerLoop.Frame();

        Assert.Equal("Hello \uFFFFworld\uFFFE \uFFFFfoo\uFFFE", body._formed);
        Color32[] colors = Meshes(block)[0].colors32;
        Assert.Equal("Helloworldfoo".Length * 4, colors.Length);
        int red = 0;
        foreach (Color32 c in colors)
            if (c.Equals(new Color32(255, 0, 0, 255))) red++;
        Assert.Equal("world".Length * 4, red);
    }

    // A named Move transition over a quarter second: the engine's animation drives its ratio
    // frame by frame, each step reaches the UI's OnTransit, and the block ends moved by the value.
    [Fact]
    public void NamedTransitionMovesTheBlockOverTime()
    {
        var go = Make("moving");
        var block = AddBlock(go);
        var ui = go.AddComponent<PatchUI>();
        var transition = go.AddComponent<PatchTransition>();
        go.SetActive(true);
        block.AddFrame(PatchBehaviour.Type.Sprite, "icon", block.AddGroup()._frames);
        PlayerLoop.Frame();
        Vector3 start = Meshes(block)[0].vertices[0];
        var ratios = new List<float>();
        ui.SetHandler(PatchUI.Handler.OnTransit, e => ratios.Add(((PatchUI.TransitArgs)e)._transition._ratio));

        transition.Begin("slide", PatchTransition.Type.Move, new Vector3(100, 40, 0), 0.25f, 0, 0);
        Assert.True(PlayerLoop.RunUntil(() => transition.Ended("slide"), 5));
        PlayerLoop.Frame();

        Assert.Equal(1f, ratios[ratios.Count - 1]);
        Assert.Contains(ratios, r => r > 0 && r < 1);
        for (int i = 1; i < ratios.Count; i++) Assert.True(ratios[i] > ratios[i - 1]);
        Assert.Equal(start + new Vector3(100, 40, 0), Meshes(block)[0].vertices[0]);
    }

    // A table of 20 rows of 60 in a 300 high view: only the visible rows get cells, each cloned
    // from the cell block's template and announced once; scrolling half way brings in rows 7..12.
    [Fact]
    public void TableViewFillsTheVisibleRowsAndScrolls()
    {
        var list = Make("list");
        var listUI = list.AddComponent<PatchUI>();
        listUI._extent = new Vector2(200, 300);
        var scroll = list.AddComponent<PatchScrollView>();
        var table = list.AddComponent<PatchTableView>();
        table._virtuals = new List<Transform>();
        table._rowCount = 20;
        table._rowHeight = 60;
        table._colCount = 1;
        table._colWidth = 200;
        var cells = new GameObject("cells");
        cells.transform.parent = list.transform;
        var block = AddBlock(cells);
        cells.AddComponent<PatchUI>()._usage = PatchUI.Usage.Cell;
        var updated = new List<int>();
        listUI.SetHandler(PatchUI.Handler.OnUpdate, e =>
        {
            var cell = (PatchUI.CellArgs)e;
            updated.Add(cell._cell._row);
            cell.block.InvalidatePiece(cell.FindPiece<PatchBlock.Text>("label"), text: "row " + cell._cell._row);
        });
        list.SetActive(true);
        block.AddFrame(PatchBehaviour.Type.Sprite, "icon", block._group);
        block.AddFrame(PatchBehaviour.Type.Text, "label", block._group);

        for (int i = 0; i < 2; i++) PlayerLoop.Frame();
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, updated);
        Assert.Equal(6, table._cells.Count);
        Assert.Equal("row 5", table._cells[5]._groups[0]._frames[1]._piece is PatchBlock.Text t ? t.text : null);
        Assert.Equal(new Vector2(200, 1200), cells.GetComponent<PatchUI>()._extent);

        updated.Clear();
        listUI.InvalidateScroll(0.5f);
        for (int i = 0; i < 2; i++) PlayerLoop.Frame();
        Assert.Equal(new[] { 7, 8, 9, 10, 11, 12 }, updated);
        Assert.Equal(new[] { 7, 8, 9, 10, 11, 12 }, new SortedSet<int>(table._cells.Keys));
        Assert.Equal(0f, cells.transform.localPosition.y);
    }

    // A row of three 32 px tiles in a 100 wide clipping UI (x -50..50), moved left from -60 to
    // -90: the first tile leaves the clip, and the second, cut 8 px at the left now, starts its
    // UVs a quarter into the 32 px map (u 64/256 + 8/256).
    [Fact]
    public void ScrolledTilesReclipTheirUVs()
    {
        var go = Make("tiles");
        var block = AddBlock(go);
        var ui = go.AddComponent<PatchUI>();
        ui._clip = true;
        ui._extent = new Vector2(100, 100);
        go.SetActive(true);
        var frames = block.AddGroup()._frames;
        block.AddFrame(PatchBehaviour.Type.Sprite, "row", frames);
        var row = block.FindPiece<PatchBlock.Sprite>("row", frames);
        row._fill = PatchBlock.Sprite.Fill.Tile;
        block.InvalidatePiece(row, map: 1, width: 96, height: 32, position: new Vector3(-60, 0, 0));
        for (int i = 0; i < 2; i++) PlayerLoop.Frame();
        block.InvalidatePiece(row, position: new Vector3(-90, 0, 0));
        for (int i = 0; i < 2; i++) PlayerLoop.Frame();

        Mesh mesh = Meshes(block)[0];
        Assert.Equal(Vector3.zero, mesh.vertices[0]);
        Assert.Equal(-50f, mesh.vertices[4].x);
        Assert.Equal(72f / 256, mesh.uv[4].x);
    }

    // A tap (touch down, then up) on a button control reaches the UI's OnClick with that control.
    [Fact]
    public void TapOnAButtonFiresOnClick()
    {
        var camera = Make("Patch Camera").AddComponent<Camera>();
        camera.gameObject.SetActive(true);
        camera.orthographic = true;
        camera.orthographicSize = Screen.height / 2;
        camera.transform.position = new Vector3(0, 0, -10);
        var go = Make("buttons");
        var block = AddBlock(go);
        var ui = go.AddComponent<PatchUI>();
        go.SetActive(true);
        ui._camera = camera;
        var frames = block.AddGroup()._frames;
        block.AddFrame(PatchBehaviour.Type.Control, "ok", frames);
        block.InvalidatePiece(block.FindPiece<PatchBlock.Control>("ok", frames), width: 80, height: 40, position: new Vector3(100, 0, 0));
        var clicks = new List<string>();
        ui.SetHandler(PatchUI.Handler.OnClick, e => clicks.Add(((PatchUI.ControlArgs)e).name));
        PlayerLoop.Frame();

        Vector2 at = camera.WorldToScreenPoint(new Vector3(100, 0, 0));
        Input.touches = new[] { new Touch { fingerId = 1, phase = TouchPhase.Began, position = at } };
        PlayerLoop.Frame();
        Input.touches = new[] { new Touch { fingerId = 1, phase = TouchPhase.Ended, position = at } };
        PlayerLoop.Frame();
        Input.touches = new Touch[0];
        PlayerLoop.Frame();

        Assert.Equal(new[] { "ok" }, clicks);
    }

    // The README's example: a block with a sprite and a text, batched and printed as vertex counts.
    [Fact]
    public void PatchExample()
    {
        var go = new GameObject("Example");
        go.SetActive(false);   // the values a scene would hold go in before Awake
        var block = go.AddComponent<PatchBlock>();
        block._cached = new[] { new PatchCache.Params { _shader = Shader.Find("Patch Transparent"), _color = Color.white } };
        go.SetActive(true);
        var frames = block.AddGroup()._frames;
        block.AddFrame(PatchBehaviour.Type.Sprite, "icon", frames);
        block.AddFrame(PatchBehaviour.Type.Text, "title", frames);
        block.InvalidatePiece(block.FindPiece<PatchBlock.Text>("title", frames), text: "Hello RGBA(1,0,0,1)world", position: new Vector3(70, 0, 0));
        PlayerLoop.Frame();
        foreach (Transform child in go.transform)
            output.WriteLine(child.name + ": " + child.GetComponent<MeshFilter>().mesh.vertices.Length + " vertices");
        UnityEngine.Object.Destroy(go);
    }
}

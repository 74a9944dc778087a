/*
 * Keeps a set of 2D drawable pieces (sprites, three-part and nine-part stretch sprites, styled
 * text, text printed into a texture at runtime, and controls) and turns them into positioned,
 * tinted patches on each update. Each piece sits in a Frame, and frames are either assigned,
 * meaning held in a group list and in the per-type serialized lists, or unassigned, meaning parked
 * in a private id table that PickFrame reuses. Awake calls AwakeFrames to rebuild the default
 * group from the serialized ids, and OnEnable collects the atlases and fonts in use. Update then
 * walks every group index by index, building transforms, layouts and control-driven states, and on
 * a cache rebuild links each patch into the sorter list selected by the frame's _offset. The
 * Invalidate methods and PieceDictionary clear _unchanged flags, so the next Update redoes only
 * the work that changed.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 2Dスプライト描画スクリプト
/// </summary>
[ExecuteInEditMode]
[AddComponentMenu("Patch/Block")]
public class PatchBlock:PatchBehaviour
{
    // fields
    /// <summary> 更新回数 </summary>
    private int _updateCount;

    /// <summary> フレーム割当回数 </summary>
    [HideInInspector]
    public int _alloc;

    /// <summary> パッチソート符号付きインデックス </summary>
    [HideInInspector]
    public int _selected = -1;

    /// <summary> グループフレーム </summary>
    [System.NonSerialized]
    public List<Frame> _group = new List<Frame>();

    /// <summary> グループフレームのID </summary>
    [HideInInspector]
    public List<int> _groupIds = new List<int>();

    /// <summary> スプライト配列 </summary>
    [HideInInspector]
    public	List<Sprite>	_sprites = new List<Sprite>();

    /// <summary> 横ストレッチ分割スプライト配列 </summary>
    [HideInInspector]
    public	List<Sprite3>	_sprite3s = new List<Sprite3>();

    /// <summary> 縦横ストレッチ分割スプライト配列 </summary>
    [HideInInspector]
    public	List<Sprite9>	_sprite9s = new List<Sprite9>();

    /// <summary> 文字列配列 </summary>
    [HideInInspector]
    public	List<Text>	_texts = new List<Text>();

    /// <summary> 動的描画配列 </summary>
    [HideInInspector]
    public	List<Draw>	_draws = new List<Draw>();

    /// <summary> ボタン配列 </summary>
    [HideInInspector]
    public	List<Control>	_controls = new List<Control>();

    /// <summary> 未割当のフレームをIDで参照するテーブル </summary>
    private Dictionary<int, Frame> _frames = new Dictionary<int, Frame>();


    // properties
    // ○ 未割当のスプライト辞書
    /// <summary>
    /// 未割当のスプライト辞書
    /// </summary>
    public PieceDictionary<Sprite> sprites { get { return new PieceDictionary<Sprite>(this); } }

    // ○ 未割当の横ストレッチ分割スプライト辞書
    /// <summary>
    /// 未割当の横ストレッチ分割スプライト辞書
    /// </summary>
    public PieceDictionary<Sprite3> sprite3s { get { return new PieceDictionary<Sprite3>(this); } }

    // ○ 未割当の縦横ストレッチ分割スプライト辞書
    /// <summary>
    /// 未割当の縦横ストレッチ分割スプライト辞書
    /// </summary>
    public PieceDictionary<Sprite9> sprite9s { get { return new PieceDictionary<Sprite9>(this); } }

    // ○ 未割当の文字列画像辞書
    /// <summary>
    /// 未割当の文字列画像辞書
    /// </summary>
    public PieceDictionary<Text> texts { get { return new PieceDictionary<Text>(this); } }

    // ○ 未割当の動的描画辞書
    /// <summary>
    /// 未割当の動的描画辞書
    /// </summary>
    public PieceDictionary<Draw> draws { get { return new PieceDictionary<Draw>(this); } }

    // ○ 未割当のコントロール辞書
    /// <summary>
    /// 未割当のコントロール辞書
    /// </summary>
    public PieceDictionary<Control> controls { get { return new PieceDictionary<Control>(this); } }

    // ○ フレーム総数
    /// <summary>
    /// フレーム総数
    /// </summary>
    public int frameCount { get { return _sprites.Count + _sprite3s.Count + _sprite9s.Count + _texts.Count + _draws.Count + _controls.Count; } }

    // ○ フレーム配列の復元完了
    /// <summary>
    /// フレーム配列の復元完了
    /// </summary>
    public bool awaken { get { return _group.Count == _groupIds.Count && _groups.Count > 0; } }


    // -- MonoBehaviour --
    // ○ 初期化処理
    /// <summary>
    /// 唯一回、シーンが開始したときに実行される
    /// </summary>
    void Awake()
    {
        // Runs first in Awake. AwakeFrames, OnEnable and Update all index PatchBehaviour._worker's
        // atlases, fonts and strings, and they come after this call.
        PatchWorker.Instantiate();

        AwakeRoot();

        // Moves every serialized piece into the unassigned id table. It then reassigns only the
        // ids listed in _groupIds to the default list _group, and any frame not listed stays
        // unassigned for later reuse.
        AwakeFrames();

        // The PatchUI lookup runs only while _ui is unset. When a PatchUI sits on the same object,
        // it is handed this block as its _patcher, and Update then calls PatchUI.UpdateAll instead
        // of UpdateRoot.
        if (_ui == null)
        {
            _ui = GetComponent<PatchUI>();
            if (_ui != null) _ui._patcher = this;
        }

        // Update indexes _sorters by each drawn frame's _offset. This call comes after the frames
        // have been restored.
        ResizeSorters();
    }

    // ○ 解放処理
    /// <summary>
    /// スクリプトのインスタンスが削除される際に実行
    /// </summary>
    void OnDestroy()
    {
        // Drops the patch of each piece in the five drawable lists, which nulls their _patch
        // references. Control pieces own no patch, so _controls is not walked here.
        for (int i = 0; i < _sprites.Count; i++) _sprites[i].DropPatch();
        for (int i = 0; i < _sprite3s.Count; i++) _sprite3s[i].DropPatch();
        for (int i = 0; i < _sprite9s.Count; i++) _sprite9s[i].DropPatch();
        for (int i = 0; i < _texts.Count; i++) _texts[i].DropPatch();
        for (int i = 0; i < _draws.Count; i++) _draws[i].DropPatch();
        // Passing true makes the root's cacher call Free. OnDisable passes false, which only calls
        // Clear.
        ClearCaches(true);
    }


    // ○ 活性化されたとき
    /// <summary>
    /// GameObject 又は Component が有効になると呼ばれる
    /// </summary>
    void OnEnable()
    {
        // Marks the block changed and reserves a cache rebuild, so the first Update after enabling
        // redoes the layout instead of taking the unchanged early exit.
        _unchanged = false;
        ReserveRebuildCache();

        // Looks only at the default group _group. Each atlas index used by a sprite kind goes into
        // _atlases, and each font index used by text or draw pieces goes into _fonts. The IndexOf
        // checks keep each index once, so three sprites on atlas 2 add 2 a single time.
        foreach (var frame in _group)
            switch (frame._type)
            {
                case Type.Sprite:
                    var spriteIndex = ((Sprite)frame._piece)._atlas;
                    if (_atlases.IndexOf(spriteIndex) < 0) _atlases.Add(spriteIndex);
                    break;
                case Type.Sprite3:
                    spriteIndex = ((Sprite3)frame._piece)._atlas;
                    if (_atlases.IndexOf(spriteIndex) < 0) _atlases.Add(spriteIndex);
                    break;
                case Type.Sprite9:
                    spriteIndex = ((Sprite9)frame._piece)._atlas;
                    if (_atlases.IndexOf(spriteIndex) < 0) _atlases.Add(spriteIndex);
                    break;
                case Type.Text:
                    var fontIndex = ((Text)frame._piece)._font;
                    if (_fonts.IndexOf(fontIndex) < 0) _fonts.Add(fontIndex);
                    // Text pieces also re-parse their markup against the now-updated _fonts list.
                    // This sets _formed, _escapes and _colors before the first Update reads them.
                    var text = (Text)frame._piece;
                    text.FormStyle(_fonts);
                    break;
                case Type.Draw:
                    fontIndex = ((Draw)frame._piece)._font;
                    if (_fonts.IndexOf(fontIndex) < 0) _fonts.Add(fontIndex);
                    break;
            }

        // The same call closes every Update that passes the early-exit check.
        SortPatcher(this);
    }

    // ○ 非活性化されたとき
    /// <summary>
    /// OnEnable の逆の動作。GameObject が破棄されたり、シーンが変わるときにも実行される
    /// </summary>

    void OnDisable()
    {
        // Detaches the block from its root's _patchers list first. The patches are then uncached
        // but kept, unlike OnDestroy, which drops them.
        if (_root != null) _root._patchers.Remove(this);

        // UncachePatch leaves each _patch object in place, so a later OnEnable and Update can
        // reuse it without allocating.
        for (int i = 0; i < _sprites.Count; i++) _sprites[i].UncachePatch();
        for (int i = 0; i < _sprite3s.Count; i++) _sprite3s[i].UncachePatch();
        for (int i = 0; i < _sprite9s.Count; i++) _sprite9s[i].UncachePatch();
        for (int i = 0; i < _texts.Count; i++) _texts[i].UncachePatch();
        for (int i = 0; i < _draws.Count; i++) _draws[i].UncachePatch();
        // Passing false makes the root's cacher call Clear rather than Free.
        ClearCaches(false);
    }

    // ○ キャッシュの解放
    /// <param name="free">解放操作の指定</param>
    ///
    /// <summary>
    /// パッチのキャッシュを解放する
    /// </summary>
    private void ClearCaches(bool free)
    {
        // Without a cacher nothing has been cached, so there is nothing to release.
        if (_cacher == null) return;

        // A block that is not its own root never touches the cacher directly. It only requests a
        // cache rebuild.
        if (_root != this)
        {
            RebuildCache();
        }
        else
        {
            // Only the root reaches this branch. The free flag chooses between Clear (OnDisable)
            // and Free (OnDestroy), and the first mesh renderer is then cleared when any renderer
            // exists.
            if (!free)
                _cacher.Clear();
            else
                _cacher.Free();

            if (_meshRenderers.Count > 0) ClearRenderer(0);
        }
    }


    // -- PatchBehaviour --
    // ○ 更新要求と再描画保留を解除する
    /// <summary>
    /// 更新要求と再描画保留を解除する
    /// </summary>
    public override void Reset()
    {
        // Clears both the frame and piece _unchanged flags for every frame of every group, so the
        // next Update recomputes all transforms and rebuilds every patch. Text frames also
        // re-parse their markup against _fonts before base.Reset runs.
        for (int i = 0; i < _groups.Count; i++)
        {
            var frames = _groups[i]._frames;
            for (int j = 0; j < frames.Count; j++)
            {
                var frame = frames[j];
                frame._unchanged = false;
                frame._piece._unchanged = false;
                if (frame._type == Type.Text) ((Text)frame._piece).FormStyle(_fonts);
            }
        }
        base.Reset();
    }

    // ○ 次回の更新で再構築を要求する
    /// <summary>
    /// ボタンを次回の更新で再構築を要求する
    /// </summary>
    public override void Invalidate()
    {
        // Clears only the frame flags, not the piece flags. The next Update therefore recomputes
        // transforms and colors, but each patch keeps its geometry and only gets UpdateSize and
        // UpdatePivot.
        for (int i = 0; i < _groups.Count; i++)
        {
            var frames = _groups[i]._frames;
            for (int j = 0; j < frames.Count; j++)
                frames[j]._unchanged = false;
        }
        base.Invalidate();
    }

    /// <summary>
    /// 位置の更新指示
    /// </summary>
    public override void UpdateSelf()
    {
        // Lets a caller run the same per-frame routine on demand, for example right after a batch
        // of Invalidate calls.
        Update();
    }

    

    /// <summary>
    /// 表示コントローラの更新
    /// </summary>
    private void Update()
    {
        // Counts every call. A control stores this value in _updated, so its clip frame transform
        // is built at most once per pass even when several frames are linked to it.
        _updateCount++;

        // When a PatchUI is present it drives the whole update. Otherwise this block updates its
        // root and disables its own clip.
        if (_ui != null) PatchUI.UpdateAll();
        else
        {
            UpdateRoot();
            _clip.Disable();
        }

        // LockCache reports whether the cache is rebuilt in this call. Without a rebuild, the
        // method returns early when a rebuild is only reserved, or when the block, its local
        // transform and its clip are all unchanged.
        bool rebuilding = LockCache();
        // 再構築指示がなく、何も変更がなければ抜ける
        if (!rebuilding && (cacheRebuildingReserved || _unchanged && !_localChanged && _clip._unchanged)) return;
        // 再構築指示がある場合は未ロードのフォントを読み込ませる
        if (rebuilding)
        {
            // On a rebuild, every font in _fonts is loaded through the worker. PatchUI's
            // _boundsCount is reset so that AddBounds, called in the control case below, refills
            // the bounds during this pass.
            foreach (var font in _fonts) PatchBehaviour._worker.LoadFont(font);
            if (_ui != null) _ui._boundsCount = 0;
        }

        // リンクリストを初期化する
        for (int i = 0; i < _sorters.Length; ++i)
        {
            // Each sorter is the sentinel of a circular doubly linked list, with _link[0] pointing
            // to the previous node and _link[1] to the next. Pointing both at itself empties the
            // list, and the drawing cases below append before the sentinel, which is the list's
            // tail.
            Patch sorter = _sorters[i];
            sorter._link[0] = sorter;
            sorter._link[1] = sorter;
        }

        // グループ種に親子変換行列を構築
        for (int i = 0; i < _groups.Count; i++)
        {
            // Prepares the group's root frame before any of its frames are walked, since every
            // frame transform below starts from it.
            Group group = _groups[i];
            // Resets the per-group fragment count and the layout stack depth. Layouts are opened
            // again by control frames during this pass.
            _fragment[i] = 0; // フラグメント数を初期化しておく
            group._layout = 0; // レイアウトを初期化しておく

            Frame grouped = group._frame;
            // The &= can only clear the flag. The group frame stays unchanged only if it already
            // was and there is no rebuild, no local change, an unchanged clip, and an unchanged
            // transition transform and color.
            grouped._unchanged &= !rebuilding && !_localChanged && _clip._unchanged && grouped._transited._unchangedTransform & grouped._transited._unchangedColor;
            if (!grouped._unchanged)
            {
                // Snaps x and y to the grid with GridFloor, then builds transform =
                // _localTransform × TRS(position, rotation, scale). The color starts from the
                // block's own transition color _transited._colors[0].
                Vector3 position = grouped._position;
                position.x = Patch.GridFloor(position.x);
                position.y = Patch.GridFloor(position.y);
                grouped._transform = _localTransform * Matrix4x4.TRS(position, Quaternion.Euler(grouped._rotation), grouped._scale);
                grouped._color = _transited._colors[0];

                // A real transition, meaning any params other than the shared _null, is
                // post-multiplied into the transform, and its first color is multiplied into the
                // tint.
                if (grouped._transited != PatchTransition.Params._null)
                {
                    grouped._transform *= grouped._transited._transform;
                    MultiplyColor32(ref grouped._color, grouped._transited._colors[0]);
                }
            }
        }

        // ボタンフレームはレイアウト処理の最後に始末をつける
        Control haln = null;

        // 全グループの走査完了フラグ
        bool upper = false;
        // Walks frame index i across all groups in lockstep: pass i handles the i-th frame of
        // every group. With groups of 3 and 1 frames, pass 0 handles both, passes 1 and 2 only the
        // first, and on pass 3 no group has a frame, upper stays true and the loop ends.
        for (int i = 0; !upper; i++)
        {
            // 全グループのリスト末尾に達したかを検知する
            upper = true;

            // グループフレーム内リストから順にピースを取り出して変換を行う
            for (int G = 0; G < _groups.Count; G++)
            {
                // グループフレーム情報取得
                Group group = _groups[G];
                // The group frame is the default parent. It is replaced below by the control's
                // frame when this frame is linked to a control.
                Frame parentage = group._frame;
                // Called for the previous index, i − 1, before this group's i-th frame is handled.
                // On the first pass the index given is −1.
                UpdateFragments(rebuilding, i - 1, G);

                // IDフレーム情報取得
                List<Frame> frames = group._frames;
                // Groups shorter than i get the two-argument UpdateFragments call and their frame
                // marked unchanged. This repeats on each remaining pass until the longest group is
                // done.
                if (i >= frames.Count)
                {
                    UpdateFragments(rebuilding, G);
                    parentage._unchanged = true;
                    continue;
                }
                // At least one group still has a frame at index i, so the outer loop needs another
                // pass.
                upper = false;

                // ピース情報取得
                Frame frame = frames[i];
                Piece piece = frame._piece;

                // 変換アトリビュート取得
                Patch.Params attribute = frame._patched;

                // フレームの再描画が必要か
                bool isSprite = !frame._unchanged | !parentage._unchanged | !frame._transited._unchangedTransform | !frame._transited._unchangedColor | !frame._transited._unchangedSprite;

                // コントロールの変化を受けるか
                bool isControl;
                // Current depth of the group's layout stack. When it is above 0, the innermost
                // open layout, layouts[layoutIndex − 1], offsets this frame.
                int layoutIndex = group._layout;
                Control control;
                // For a drawable frame, control is the control linked by RecontrolFrames, which
                // may be null. The frame is skipped when neither it, its parent nor that control
                // changed, its piece is unchanged and no layout is open. Inside a layout it is
                // always processed, because the sizes of earlier frames move it.
                if (frame._type != Type.Control)
                {
                    control = (Control)frame._control;
                    isControl = control != null && (!frame._unchanged | !control._unchanged | !control._frame._transited._unchangedTransform | !control._frame._transited._unchangedColor);
                    if (!isSprite && !isControl && piece._unchanged && layoutIndex <= 0) continue;
                }
                else
                {
                    // A control frame's piece is the control itself, and its flag absorbs any
                    // transition change. It is skipped only when unchanged, with _offset 0 (no
                    // layout opened) and Push layout (no layout popped).
                    control = (Control)piece;
                    isControl = false;
                    control._unchanged &= frame._transited._unchangedTransform & frame._transited._unchangedColor;
                    if (!isSprite && control._unchanged && frame._offset == 0 && control._layout == Control.Layout.Push) continue;
                }

                //---- パッチ個別の初期化と変換行列生成
                // コントロールピースの場合、状態のカラー設定
                if (isControl)
                    if ((frame._states & Frame.State.Overlay) == Frame.State.Overlay)
                        frame._color = frame._type != Type.Text ? control.stateColor : control.stateTextColor;
                    else if (frame._states != 0)
                    {
                        // Overlay frames instead take the control's state color, or its text color
                        // for text frames. Other frames with state bits are hidden unless a bit
                        // matches the control's _state; a frame with Highlighted|Selected hides
                        // while the control is Normal. A Sprite3 with no state bits has its piece
                        // marked changed, so the control's value is reapplied.
                        frame._hidden = (frame._states & control._state) == 0;

                        // Slider, scroll bar and switch thumbs move along the long axis: x =
                        // (width − 2·thumb)·(value − 0.5). With width 200, thumb 10 and value
                        // 0.75, that gives 180 · 0.25 = 45. Vertical controls use height, and
                        // scroll bars use 1 − value, which puts value 0 at the positive-y end.
                        if (control._type == Control.Type.Slider || control._type == Control.Type.ScrollBar || control._type == Control.Type.Switch)
                            if (!control.vertical) frame._position.x = (control._width - control._thumb * 2) * (control._value - 0.5f);
                            else frame._position.y = (control._height - control._thumb * 2) * ((control._type != Control.Type.ScrollBar ? control._value : 1 - control._value) - 0.5f);
                    }
                    else if (frame._type == Type.Sprite3) piece._unchanged = false;

                // フレーム変換行列を作成
                Layout[] layouts = group._layouts;
                // Works on a copy of the stored position, so layout offsets never accumulate into
                // _position across updates.
                Vector3 framePosition = frame._position;
                // Horizontal layouts advance the cursor _right by the previous frame's width
                // (group._layoutWidth) plus this frame's x, and place the frame there with y
                // shifted by _bottom. With _right 0, previous width 50 and x 5, _right becomes 55
                // and the frame sits at x 55. Vertical layouts mirror this by lowering _bottom by
                // the previous height minus y.
                if (layoutIndex > 0)
                {
                    int size = layoutIndex - 1;
                    switch (layouts[size]._arrange)
                    {
                        case PatchBehaviour.Layout.Arrange.Horizontal:
                            layouts[size]._right += group._layoutWidth + framePosition.x;
                            framePosition.x = layouts[size]._right;
                            framePosition.y += layouts[size]._bottom;
                            break;
                        case PatchBehaviour.Layout.Arrange.Vertical:
                            layouts[size]._bottom -= group._layoutHeight - framePosition.y;
                            framePosition.x += layouts[size]._right;
                            framePosition.y = layouts[size]._bottom;
                            break;
                    }
                }

                // コントロールピースの場合、クリッピングスプライト親変換行列を作る
                if (control != null)
                {
                    // The control's own frame acts as the clipping parent for every frame linked
                    // to that control.
                    Frame clipperFrame = control._frame;

                    // この更新でまだ変換していない場合
                    if (control._updated != _updateCount)
                    {
                        // The transform is rebuilt only when the control or the group frame
                        // changed. A hidden control frame gets _nullTransform, which every frame
                        // linked to it then inherits.
                        if (!control._unchanged || !parentage._unchanged)
                        {
                            if (!clipperFrame._hidden)
                            {
                                Vector3 clipperPosition = clipperFrame._position;
                                clipperPosition.x = Patch.GridFloor(clipperPosition.x);
                                clipperPosition.y = Patch.GridFloor(clipperPosition.y);
                                clipperFrame._transform = parentage._transform * Matrix4x4.TRS(clipperPosition, Quaternion.Euler(clipperFrame._rotation), clipperFrame._scale);
                                clipperFrame._color = parentage._color;

                                if (clipperFrame._transited != PatchTransition.Params._null)
                                {
                                    clipperFrame._transform *= clipperFrame._transited._transform;
                                    MultiplyColor32(ref clipperFrame._color, clipperFrame._transited._colors[0]);
                                }
                            }
                            else clipperFrame._transform = _nullTransform;
                        }

                        // Stamps the pass number, so later frames linked to the same control reuse
                        // this transform instead of recomputing it.
                        control._updated = _updateCount;
                    }
                    // From here on the frame's parent is the control frame. A label linked to a
                    // button therefore follows the button's transform and color.
                    parentage = clipperFrame;
                }

                // 描画行列生成
                Color32 frameColor = parentage._color;
                // Only changed frames get a new drawing transform: parent × transition ×
                // TRS(snapped position). Control frames have no patch of their own and are
                // skipped. The tint is the frame color multiplied by the parent color, with the
                // transition color included.
                if (isSprite || isControl)
                {
                    if (frame._type != Type.Control)
                    {
                        if (!frame._hidden)
                        {
                            frame._transform = parentage._transform;

                            if (frame._transited != PatchTransition.Params._null)
                            {
                                frame._transform *= frame._transited._transform;
                                MultiplyColor32(ref frameColor, frame._transited._colors[0]);
                            }

                            framePosition.x = Patch.GridFloor(framePosition.x);
                            framePosition.y = Patch.GridFloor(framePosition.y);
                            frame._transform *= Matrix4x4.TRS(framePosition, Quaternion.Euler(frame._rotation), frame._scale);
                            Color32 frameTintColor = frame._color;
                            MultiplyColor32(ref frameTintColor, frameColor);

                            // Before overwriting, each field records whether the stored value was
                            // already equal. This lets an unchanged color or transform be reported
                            // even when the frame was recomputed.
                            attribute._unchangedColor = attribute._colors[0].Equals(frameTintColor);
                            attribute._colors[0] = frameTintColor;
                        }
                        else
                        {
                            // Hidden frames get _nullTransform, and their color is reported
                            // unchanged.
                            frame._transform = _nullTransform;
                            attribute._unchangedColor = true;
                        }

                        attribute._unchangedTransform = attribute._transform == frame._transform;
                        attribute._transform = frame._transform;

                        // A change of sprite within the transition clears the piece flag, so the
                        // patch below reloads its mapping.
                        piece._unchanged &= frame._transited._unchangedSprite;
                    }
                }

                //---- 各パッチごとの処理

                switch (frame._type)
                {
                    // ●Spriteのとき
                    case PatchBehaviour.Type.Sprite:
                        {
                            // Plain sprite case. When the piece is unchanged, only size and pivot
                            // are reapplied.
                            Sprite sprite = (Sprite)piece;
                            Patch spriteInstance = sprite._patch;
                            spriteInstance._clip = _clip;
                            if (!sprite._unchanged)
                            {
                                // A transition with a non-zero _sprite vector overrides the map:
                                // its z component is used as the map index. Otherwise the piece's
                                // own _map is used.
                                PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[sprite._atlas];
                                Rect mapping;
                                // The trim shrinks the map rect: x and y are added to the origin,
                                // and x+z and y+w are taken from width and height. A 64×64 map
                                // with trim (2,2,2,2) yields (2,2,60,60).
                                Vector4 trim = sprite._trim;
                                if (frame._transited != PatchTransition.Params._null && frame._transited._sprite != Vector3.zero) mapping = atlas._maps[(int)frame._transited._sprite.z];
                                else mapping = atlas._maps[sprite._map];

                                // With Fill None, or with a size still at 0×0, the sprite takes
                                // the map rect's full size, for example 64×64.
                                if (sprite._fill == Sprite.Fill.None || sprite._width == 0 && sprite._height == 0)
                                {
                                    sprite._width = mapping.width;
                                    sprite._height = mapping.height;
                                }

                                // Tile fill repeats the map ceil(size/mapSize) times per axis,
                                // with a minimum of 1. Width 100 over a map width of 32 gives
                                // 3.125 + 0.999 = 4.124, truncated to 4 tiles.
                                if (sprite._fill != Sprite.Fill.Tile) spriteInstance.UpdateFill(1, 1);
                                else spriteInstance.UpdateFill(Mathf.Max((int)(sprite._width / mapping.width + 0.999f), 1), Mathf.Max((int)(sprite._height / mapping.height + 0.999f), 1));
                                // Width and height are rounded up to the grid before being passed
                                // to the patch.
                                spriteInstance.UpdateSize(Patch.GridCeil(sprite._width), Patch.GridCeil(sprite._height));

                                // パッチの更新
                                spriteInstance.Update(atlas, sprite._texture, mapping.x + trim.x, mapping.y + trim.y, mapping.width - trim.x - trim.z, mapping.height - trim.y - trim.w, sprite._flip);
                                // Marks the piece done, so later passes skip the atlas lookup
                                // until an Invalidate call clears the flag.
                                sprite._unchanged = true;
                            }
                            else spriteInstance.UpdateSize(Patch.GridCeil(sprite._width), Patch.GridCeil(sprite._height));
                            spriteInstance.UpdatePivot(sprite._pivot);
                            // Records this frame's size, which the next frame in an open layout
                            // adds to the cursor.
                            group._layoutWidth = sprite._width;
                            group._layoutHeight = sprite._height;
                            // 再構築キャッシュが必要ならリンクリストの値をセットする
                            if (rebuilding)
                            {
                                // On a rebuild, the patch is inserted just before the sentinel of
                                // the sorter chosen by _offset, which makes it the new tail. The
                                // old tail then points forward to the patch, and the sentinel
                                // points back to it. Insertion order is list order.
                                Patch sorter = _sorters[frame._offset];
                                spriteInstance._link[0] = sorter._link[0];
                                spriteInstance._link[1] = sorter;
                                sorter._link[0]._link[1] = spriteInstance;
                                sorter._link[0] = spriteInstance;
                            }

                            break;
                        }

                    // ●横ストレッチ分割Spriteの場合
                    case PatchBehaviour.Type.Sprite3:
                        {
                            // Three-part stretch sprite, built from a left cap, a middle stretch,
                            // an optional second stretch, and a right cap.
                            Sprite3 sprite = (Sprite3)piece;
                            TriPatch spriteInstance = sprite._patch;
                            spriteInstance._cap = sprite._cap;
                            spriteInstance._gap = sprite._gap;
                            // A Sprite3 linked to a slider, progress bar or switch, with no state
                            // bits, becomes a fill bar with _ratio = 1 − value; a value of 0.3
                            // gives a ratio of 0.7. Slider and switch also set _fixed, which adds
                            // the second stretch patch to the chain below.
                            if (isControl && frame._states == 0)
                                if (control._type == Control.Type.Slider || control._type == Control.Type.ProgressBar || control._type == Control.Type.Switch)
                                {
                                    spriteInstance._ratio = 1f - control._value;
                                    spriteInstance._fixed = control._type == Control.Type.Slider || control._type == Control.Type.Switch;
                                }

                            spriteInstance.clip = _clip;
                            if (!sprite._unchanged)
                            {
                                PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[sprite._atlas];
                                Rect mapping;
                                Vector4 trim = sprite._trim;
                                if (frame._transited != PatchTransition.Params._null && frame._transited._sprite != Vector3.zero) mapping = atlas._maps[(int)frame._transited._sprite.z];
                                else mapping = atlas._maps[sprite._map];
                                // Applies the same trim arithmetic as the plain sprite, directly
                                // to the mapping rect.
                                mapping.Set(mapping.x + trim.x, mapping.y + trim.y, mapping.width - trim.x - trim.z, mapping.height - trim.y - trim.w);

                                // パッチの更新
                                spriteInstance.Update(sprite._width, sprite._height, sprite._pivot, sprite._fill == Sprite.Fill.Tile, atlas, sprite._texture, mapping, sprite._flip);
                                sprite._unchanged = true;
                            }
                            else spriteInstance.UpdateSize(sprite._width, sprite._height, sprite._pivot);
                            group._layoutWidth = sprite._width;
                            group._layoutHeight = sprite._height;
                            // 再構築キャッシュが必要ならリンクリストの値をセットする
                            if (rebuilding)
                            {
                                // All parts are appended as one run at the sorter's tail: left
                                // cap, middle, then the second stretch only when _fixed is set,
                                // and finally the right cap. Their order sets their relative draw
                                // order.
                                Patch sorter = _sorters[frame._offset];
                                spriteInstance._leftCap._link[0] = sorter._link[0];
                                spriteInstance._leftCap._link[1] = spriteInstance._middleStretch;
                                spriteInstance._middleStretch._link[0] = spriteInstance._leftCap;
                                if (!spriteInstance._fixed)
                                {
                                    spriteInstance._middleStretch._link[1] = spriteInstance._rightCap;
                                    spriteInstance._rightCap._link[0] = spriteInstance._middleStretch;
                                }
                                else
                                {
                                    spriteInstance._middleStretch._link[1] = spriteInstance._secondStretch;
                                    spriteInstance._secondStretch._link[0] = spriteInstance._middleStretch;
                                    spriteInstance._secondStretch._link[1] = spriteInstance._rightCap;
                                    spriteInstance._rightCap._link[0] = spriteInstance._secondStretch;
                                }
                                spriteInstance._rightCap._link[1] = sorter;
                                sorter._link[0]._link[1] = spriteInstance._leftCap;
                                sorter._link[0] = spriteInstance._rightCap;
                            }
                            break;
                        }

                    // ●縦横ストレッチ分割Spriteの場合
                    case PatchBehaviour.Type.Sprite9:
                        {
                            // Nine-part sprite: four corners, four borders and a center, all
                            // handled through one NinePatch.
                            Sprite9 sprite = (Sprite9)piece;
                            NinePatch spriteInstance = sprite._patch;
                            spriteInstance._edge = sprite._edge;
                            spriteInstance._bordersOnly = sprite._bordersOnly;
                            spriteInstance.clip = _clip;
                            if (!sprite._unchanged)
                            {
                                PatchWorker.Atlas atlas = PatchBehaviour._worker._atlases[sprite._atlas];
                                Rect mapping;
                                Vector4 trim = sprite._trim;
                                if (frame._transited != PatchTransition.Params._null && frame._transited._sprite != Vector3.zero) mapping = atlas._maps[(int)frame._transited._sprite.z];
                                else mapping = atlas._maps[sprite._map];
                                mapping.Set(mapping.x + trim.x, mapping.y + trim.y, mapping.width - trim.x - trim.z, mapping.height - trim.y - trim.w);

                                // パッチの更新
                                spriteInstance.Update(sprite._width, sprite._height, sprite._pivot, sprite._fill == Sprite.Fill.Tile, atlas, sprite._texture, mapping, sprite._flip);
                                sprite._unchanged = true;
                            }
                            else spriteInstance.UpdateSize(sprite._width, sprite._height, sprite._pivot);
                            group._layoutWidth = sprite._width;
                            group._layoutHeight = sprite._height;
                            // 再構築キャッシュが必要ならリンクリストの値をセットする
                            if (rebuilding)
                            {
                                // The chain order is top-left, top, top-right, left, center,
                                // right, bottom-left, bottom, bottom-right. The whole run is
                                // spliced in before the sorter sentinel.
                                Patch sorter = _sorters[frame._offset];
                                spriteInstance._leftTopCorner._link[0] = sorter._link[0];
                                spriteInstance._leftTopCorner._link[1] = spriteInstance._topBorder;
                                spriteInstance._topBorder._link[0] = spriteInstance._leftTopCorner;
                                spriteInstance._topBorder._link[1] = spriteInstance._rightTopCorner;
                                spriteInstance._rightTopCorner._link[0] = spriteInstance._topBorder;
                                spriteInstance._rightTopCorner._link[1] = spriteInstance._leftBorder;
                                spriteInstance._leftBorder._link[0] = spriteInstance._rightTopCorner;
                                if (!spriteInstance._bordersOnly)
                                {
                                    spriteInstance._leftBorder._link[1] = spriteInstance._centerStretch;
                                    spriteInstance._centerStretch._link[0] = spriteInstance._leftBorder;
                                    spriteInstance._centerStretch._link[1] = spriteInstance._rightBorder;
                                    spriteInstance._rightBorder._link[0] = spriteInstance._centerStretch;
                                }
                                else
                                {
                                    spriteInstance._leftBorder._link[1] = spriteInstance._rightBorder;
                                    // With _bordersOnly set, the center is left out of the chain
                                    // and uncached, and the left border links directly to the
                                    // right border.
                                    spriteInstance._centerStretch.Uncache();
                                    spriteInstance._rightBorder._link[0] = spriteInstance._leftBorder;
                                }
                                spriteInstance._rightBorder._link[1] = spriteInstance._leftBottomCorner;
                                spriteInstance._leftBottomCorner._link[0] = spriteInstance._rightBorder;
                                spriteInstance._leftBottomCorner._link[1] = spriteInstance._bottomBorder;
                                spriteInstance._bottomBorder._link[0] = spriteInstance._leftBottomCorner;
                                spriteInstance._bottomBorder._link[1] = spriteInstance._rightBottomCorner;
                                spriteInstance._rightBottomCorner._link[0] = spriteInstance._bottomBorder;
                                spriteInstance._rightBottomCorner._link[1] = sorter;
                                sorter._link[0]._link[1] = spriteInstance._leftTopCorner;
                                sorter._link[0] = spriteInstance._rightBottomCorner;
                            }
                            break;
                        }

                    // ●文字列テクスチャの場合
                    case PatchBehaviour.Type.Text:
                        {
                            // Text case. Colors are refreshed on every pass; layout is redone only
                            // when the text changed.
                            Text text = (Text)piece;
                            StringPatch stringPatch = text._patch;
                            // Slot 0 of attribute._colors holds the frame tint. Slots 1 and up
                            // hold each markup color multiplied by frameColor, so three markup
                            // colors give a length of 4. Array.Resize keeps existing entries, so
                            // they can still be compared with the new values.
                            System.Array.Resize(ref attribute._colors, text._colors.Length + 1);
                            for (int i2 = 0; i2 < text._colors.Length; i2++)
                            {
                                Color32 color = text._colors[i2];
                                MultiplyColor32(ref color, frameColor);
                                attribute._unchangedColor &= attribute._colors[i2 + 1].Equals(color);
                                attribute._colors[i2 + 1] = color;
                            }
                            // Lays out the formed string only when the text changed. Defaults are
                            // the font, color index 0, letter spacing, line spacing and alignment,
                            // with vertical middle alignment. Markup escapes then override these
                            // defaults.
                            if (!text._unchanged)
                            {
                                // デフォルトスタイル
                                stringPatch._word._font = text._font;
                                stringPatch._word._color = 0;
                                stringPatch._word._letterSpace = text._letterSpace;
                                stringPatch._lines[0]._space = text._lineSpace;
                                stringPatch._lines[0]._align = text._align;
                                stringPatch._valign = PatchForms.VAlign.Middle;
                                // パッチの更新
                                stringPatch.Update(text._formed, text._escapes, text._width, 0, text._lineLimit, text._wordWrap, Vector2.one);
                                text._unchanged = true;
                            }
                            // This second Update overload runs on every pass, not only on text
                            // changes. The resulting _extent becomes the layout size for the next
                            // frame.
                            stringPatch.Update(_clip, text._width, text._pivot, _cacher._fonts);
                            group._layoutWidth = stringPatch._extent.x;
                            group._layoutHeight = stringPatch._extent.y;
                            // 再構築キャッシュが必要ならリンクリストの値をセットする
                            if (rebuilding)
                            {
                                Patch sorter = _sorters[frame._offset];
                                // lastCorners maps each glyph texture to the last glyph inserted
                                // for it. The first glyph of a texture goes to the sorter's tail,
                                // and later ones go right after the previous glyph of the same
                                // texture. Textures A, B, A therefore produce the list A1, A2, B1,
                                // keeping same-texture glyphs adjacent.
                                Dictionary<Texture2D, Patch> lastCorners = new Dictionary<Texture2D, Patch>();
                                for (int l = 0; l < stringPatch._lineCount; l++)
                                {
                                    StringPatch.Line line = stringPatch._lines[l];
                                    for (int v = 0; v < line._count; v++)
                                    {
                                        StringPatch.Letter glyph = line._letters[v];
                                        Patch glyphInstance = glyph._glyph;
                                        // Letters with no glyph patch are skipped and never
                                        // linked.
                                        if (glyph._glyph == null) continue;

                                        Texture2D textureInstance = glyphInstance._atlas._textures[glyphInstance._texture];
                                        Patch lastCorner;
                                        if (!lastCorners.TryGetValue(textureInstance, out lastCorner)) lastCorner = sorter;
                                        else lastCorner = lastCorner._link[1];
                                        lastCorners[textureInstance] = glyphInstance;
                                        glyphInstance._link[0] = lastCorner._link[0];
                                        glyphInstance._link[1] = lastCorner;
                                        lastCorner._link[0]._link[1] = glyphInstance;
                                        lastCorner._link[0] = glyphInstance;
                                    }
                                }
                            }

                            break;
                        }

                    // ●動的描画の場合
                    case PatchBehaviour.Type.Draw:
                        {
                            // Draw case: text printed into the piece's own atlas, then shown as a
                            // single patch.
                            Draw draw = (Draw)piece;
                            Patch drawInstance = draw._patch;
                            drawInstance._clip = _clip;
                            // Empty text uncaches the patch and continues straight to the next
                            // frame. Layout size, link insertion and the frame's own unchanged
                            // mark are all skipped.
                            if (draw.text.Length <= 0)
                            {
                                draw.UncachePatch();
                                draw._unchanged = true;
                                continue; // 空ならパス
                            }
                            if (!draw._unchanged)
                            {
                                // フォント操作
                                PatchFont font = PatchBehaviour._worker._fonts[draw._font];
                                // Prints with the master font when one exists, scaling by
                                // compensation = font._height / (alias._height ×
                                // HeightCompensation). This lets a derived font reuse its master's
                                // glyphs at its own height.
                                PatchFont alias = font._master ?? font;
                                float compensation = font._height / (alias._height * PatchFont.HeightCompensation);

                                // 描画矩形生成
                                alias.Print(draw._atlas, draw.text, new Color[] { draw._backgroundColor, draw._fillColor, draw._strokeColor });
                                // The printed region is the atlas size minus one on each axis. The
                                // displayed size is that region scaled by the compensation.
                                float width = draw._atlas._size.x - 1f;
                                float height = draw._atlas._size.y - 1f;
                                draw._width = width * compensation;
                                draw._height = height * compensation;

                                drawInstance.UpdateSize(Patch.GridCeil(draw._width), Patch.GridCeil(draw._height));
                                // Maps the whole printed region from the origin of texture 0.
                                // Setting _cacher._clear follows every reprint.
                                drawInstance.Update(draw._atlas, 0, 0, 0, width, height, Patch.Flip.None);
                                _cacher._clear = true;

                                // Outside a rebuild, an already cached patch keeps its material,
                                // and only the material's mainTexture is swapped to the new print.
                                if (!rebuilding && drawInstance._cache != null) drawInstance._cache._material.mainTexture = draw._atlas._textures[0]; // テクスチャの差し替え
                                draw._unchanged = true;
                            }
                            else drawInstance.UpdateSize(Patch.GridCeil(draw._width), Patch.GridCeil(draw._height));
                            drawInstance.UpdatePivot(draw._pivot);
                            group._layoutWidth = draw._width;
                            group._layoutHeight = draw._height;

                            // 再構築キャッシュが必要ならリンクリストの値をセットする
                            if (rebuilding)
                            {
                                Patch sorter = _sorters[frame._offset];
                                drawInstance._link[0] = sorter._link[0];
                                drawInstance._link[1] = sorter;
                                sorter._link[0]._link[1] = drawInstance;
                                sorter._link[0] = drawInstance;
                            }
                            break;
                        }

                    // ●コントロールのとき
                    case PatchBehaviour.Type.Control:
                        {
                            // Progress bars update their clip from the translation column of their
                            // transform (m03, m13), used as the bar's center.
                            if (control._type == Control.Type.ProgressBar) control.UpdateClip(attribute._transform.m03, attribute._transform.m13, _clip);
                            // IDの指定があれば描画範囲を拡張する
                            if (_ui != null && rebuilding) _ui.AddBounds(_root._behaved, control, group);
                            // Pop unwinds one level (popDepth = depth − 1, minimum 0), and Clear
                            // unwinds all of them. Each unwound level merges into the level below
                            // it. Horizontal levels pass on their _right cursor and widen top and
                            // bottom; vertical levels pass on _bottom and widen left and right. At
                            // depth 2, Pop runs once, merging level 1 into level 0.
                            int popDepth = 0;
                            switch (control._layout)
                            {
                                case Control.Layout.Pop:
                                    popDepth = Mathf.Max(layoutIndex - 1, 0);
                                    goto case Control.Layout.Clear;
                                case Control.Layout.Clear:
                                    for (; layoutIndex > popDepth; layoutIndex--)
                                    {
                                        int inner = layoutIndex - 1;
                                        int below = inner - 1;
                                        // The outermost level has nothing below it to merge into.
                                        if (below < 0) continue;
                                        switch (layouts[below]._arrange)
                                        {
                                            case Layout.Arrange.Horizontal:
                                                layouts[below]._right = layouts[inner]._right;
                                                if (layouts[below]._top < layouts[inner]._top) layouts[below]._top = layouts[inner]._top;
                                                if (layouts[below]._bottom > layouts[inner]._bottom) layouts[below]._bottom = layouts[inner]._bottom;
                                                break;
                                            case Layout.Arrange.Vertical:
                                                layouts[below]._bottom = layouts[inner]._bottom;
                                                if (layouts[below]._left > layouts[inner]._left) layouts[below]._left = layouts[inner]._left;
                                                if (layouts[below]._right < layouts[inner]._right) layouts[below]._right = layouts[inner]._right;
                                                break;
                                        }
                                    }
                                    group._layout = layoutIndex;
                                    break;
                            }

                            // A non-zero _offset on a control opens a new layout level and is read
                            // as the Arrange kind; on drawable frames the same field selects the
                            // sorter. The origin is the control position plus the parent level's
                            // origin, and both cursors start there. The layout width and height
                            // are zeroed, so the first frame is not pushed along.
                            if (frame._offset != 0)
                            {
                                layouts[layoutIndex]._arrange = (Layout.Arrange)frame._offset;
                                layouts[layoutIndex]._left = frame._position.x;
                                layouts[layoutIndex]._top = frame._position.y;
                                if (layoutIndex > 0)
                                {
                                    layouts[layoutIndex]._left += layouts[layoutIndex - 1]._left;
                                    layouts[layoutIndex]._top += layouts[layoutIndex - 1]._top;
                                }
                                layouts[layoutIndex]._right = layouts[layoutIndex]._left;
                                layouts[layoutIndex]._bottom = layouts[layoutIndex]._top;
                                group._layout++;
                                group._layoutWidth = 0; group._layoutHeight = 0;
                            }

                            // コントロールが更新される場合は更新済みの印付けを最後まで保留しておく
                            if (!control._unchanged)
                            {
                                // A changed control is pushed onto a stack headed by haln, linked
                                // through control._frame._control. Its unchanged mark is deferred
                                // until the pass ends, so frames handled later in this pass still
                                // see it as changed.
                                Control buffer = haln;
                                haln = control;
                                control._frame._control = buffer;
                            }
                            break;
                        }
                }

                // レイアウト処理がされていたら累積サイズの影響が及ぶところを再生成する
                if (frame._type != Type.Control && group._layout > 0 && !frame._unchanged || frame._type == Type.Control && frame._offset != 0 && !control._unchanged)
                    for (int index = i + 1; index < frames.Count; index++)
                    {
                        // Inside an open layout, a changed frame moves everything after it.
                        // Following frames are marked changed up to the next control whose layout
                        // is not Push.
                        Frame next = frames[index];
                        if (next._type == Type.Control && ((Control)next._piece)._layout != 0) break;
                        next._unchanged = false;
                    }
                // Marks the frame as processed for this pass. The Draw case's empty-text continue
                // bypasses this line.
                frame._unchanged = true;
            }
        }

        // 保留していたコントロールに更新済みの印を付ける
        while (haln != null)
        {
            // Pops the deferred stack: each control is marked unchanged, and the link stored in
            // its frame's _control is followed and then cleared to null.
            Control prev = haln;
            prev._unchanged = true;
            haln = (Control)prev._frame._control;
            prev._frame._control = null;
        }

        SortPatcher(this);
        
        // Set last, after sorting, so the early exit at the top of the next Update can skip the
        // work.
        _unchanged = true;
    }


    // -- フレームを更新する保持機能---------------------------------
    // ○ 名前でフレーム取得
    /// <value name="name">フレームの名前</value>
    /// <returns>フレーム
    /// <para>見つからなかったら <c>null</c> を返す</para></returns>
    ///
    /// <summary>
    /// 名前でフレームを取得
    /// </summary>
    public Frame FindGroup(string name)
    {
        // Searches the default group list.
        return FindGroup(name, _group);
    }

    // ○ 名前と配列でフレーム取得
    /// <value name="name">フレームの名前</value>
    /// <value name="frames">フレーム配列群</value>
    /// <returns>フレーム
    /// <para>見つからなかったら <c>null</c> を返す</para></returns>
    ///
    /// <summary>
    /// 名前と配列でフレームを取得
    /// </summary>
    public Frame FindGroup(string name, List<Frame> frames)
    {
        // Linear search by name. With duplicate names the first match wins, and null is returned
        // when nothing matches.
        for (int i = 0; i < frames.Count; i++)
            if (frames[i]._name == name) return frames[i];
        return null;
    }


    // -- 指定した名前のピースを返す
    /// <typeparam name="PieceType">ピース種</typeparam>
    /// <value name="name">フレームの名前</value>
    /// <returns>ピースの参照
    /// <para>見つからなかったら <c>null</c> を返す</para></returns>
    public PieceType FindPiece<PieceType>(string name) where PieceType : Piece
    {
        // Searches the first group when it holds frames, otherwise _group. The as-cast returns
        // null both when the name is missing and when the piece is of a different type.
        return FindPiece<PieceType>(name, _groups.Count > 0 && _groups[0]._frames.Count > 0 ? _groups[0]._frames : _group);
    }

    // -- 指定した名前のピースを返す
    /// <typeparam name="PieceType">ピース種</typeparam>
    /// <value name="name">フレームの名前</value>
    /// <value name="frames">フレーム配列群</value>
    /// <returns>ピースの参照
    /// <para>見つからなかったら <c>null</c> を返す</para></returns>
    ///
    /// <summary>
    /// 指定したフレーム配列から名前でピースを返す
    /// </summary>
    public PieceType FindPiece<PieceType>(string name, List<Frame> frames) where PieceType : Piece
    {
        // Name lookup delegated to FindGroup on the given list.
        Frame frame = FindGroup(name, frames);
        return frame != null ? frame._piece as PieceType : default(PieceType);
    }


    // ○ スプライトフレーム配列群を追加
    /// <returns>フレーム配列群</returns>
    ///
    /// <summary>
    /// スプライトフレーム配列群を追加
    /// </summary>
    public Group AddGroup()
    {
        // The new group gets a fresh Frame(0) as its root frame. The fragment storage is resized
        // to the new group count, and a cache rebuild is requested, since the sorter lists must
        // include the new patches.
        Group group = new Group(this, new Frame(0));
        _groups.Add(group);
        ResizeFragments(_groups.Count);
        RebuildCache(); // キャッシュを再構築指示
        return group;
    }

    // ○ 独自のスプライトフレーム配列群を追加
    /// <param name="frames">スプライトフレーム配列</param>
    /// <returns>フレーム配列群</returns>
    ///
    /// <summary>
    /// 独自のスプライトフレーム配列群を追加
    /// </summary>
    public Group AddGroup(List<Frame> frames)
    {
        // Controller links are resolved by name inside the given list before the group is
        // registered.
        Group group = new Group(frames, this, new Frame(0));
        RecontrolFrames(frames);
        _groups.Add(group);
        ResizeFragments(_groups.Count);
        RebuildCache(); // キャッシュを再構築指示
        return group;
    }

    // ○ スプライトフレーム配列群を削除
    /// <param name="group">スプライトフレーム配列群</param>
    ///
    /// <summary>
    /// スプライトフレーム配列群を削除
    /// </summary>
    public void RemoveGroup(Group group)
    {
        // A group not in _groups is ignored.
        var index = _groups.IndexOf(group);
        if (index >= 0) RemoveGroupAt(index);
    }

    // ○ スプライトフレーム配列群を指定して削除
    /// <param name="index">配列インデックス</param>
    ///
    /// <summary>
    /// スプライトフレーム配列群を指定して削除
    /// </summary>
    public void RemoveGroupAt(int index)
    {
        // Moves the group's frames into the unassigned table before removing the group, so they
        // can be picked again.
        DropFrames(_groups[index]._frames);
        _groups.RemoveAt(index);
        RebuildCache(); // キャッシュを再構築指示
    }

    // ○ 標準スプライトフレーム配列群を削除
    /// <summary>
    /// スプライトフレーム配列群を削除
    /// </summary>
    public void RemoveDefaultGroup()
    {
        // Finds the group whose frame list is _group itself, compared by reference. Only the group
        // is removed; its frames stay assigned in _group.
        for (int i = 0; i < _groups.Count; i++)
            if (_groups[i]._frames == _group)
            {
                _groups.RemoveAt(i);
                break;
            }
    }

    // ○ スプライトフレーム配列群のクリア
    /// <summary>
    /// スプライトフレーム配列群をクリア
    /// </summary>
    public void ClearGroups()
    {
        // Removes the default group first, so ClearGroups never drops its frames. Every other
        // group's frames are returned to the unassigned table.
        RemoveDefaultGroup();
        foreach (var group in _groups) DropFrames(group._frames);
        _groups.Clear();
        RebuildCache(); // キャッシュを再構築指示
    }


    // ○ フレーム配列の回収
    /// <typeparam name="PieceType">ピース型</typeparam>
    /// <value name="pieces">ピース配列</value>
    ///
    /// <summary>
    /// フレーム配列の回収
    /// </summary>
    void CollectFrames<PieceType>(List<PieceType> pieces) where PieceType : Piece
    {
        // Drains the list from the front. Each piece's frame gets the null transition and its
        // piece reference back, and is stored by id; a duplicate id overwrites the earlier entry.
        // The list ends empty, and AllocPiece refills it.
        while (pieces.Count > 0)
        {
            PieceType piece = (PieceType)pieces[0];
            Frame frame = piece._frame;
            frame._transited = PatchTransition.Params._null;
            frame._piece = piece;
            _frames[frame._id] = frame;
            pieces.RemoveAt(0);
        }
    }

    // ○ フレーム配列の復元
    /// <summary>
    /// フレーム配列の復元
    /// </summary>
    public void AwakeFrames()
    {
        // All six typed lists are emptied into _frames before any frame is reassigned.
        CollectFrames(_sprites);
        CollectFrames(_sprite3s);
        CollectFrames(_sprite9s);
        CollectFrames(_texts);
        CollectFrames(_draws);
        CollectFrames(_controls);

        _group.Clear();
        // Reassigns the listed ids in order. A missing id makes the Dictionary indexer throw
        // KeyNotFoundException.
        foreach (int id in _groupIds)
        {
            Frame frame = _frames[id];
            // Gives the frame patch params when it has none; the patch constructors in AllocPiece
            // read them.
            if (frame._patched == null) frame._patched = new Patch.Params();
            _group.Add(frame);
            // Piece._thisAllocator is passed as the allocator, and AllocPiece adds its result back
            // to the frame's typed list.
            AllocPiece(frame, Piece._thisAllocator);
            _frames.Remove(id);
        }

        // グループフレーム配列が空だったら標準グループをセットする
        if (_groups.Count <= 0) AddGroup(_group);
    }

    // -- フレーム生成と増減の操作
    // ○ 新規フレームを指定したフレーム配列に追加
    /// <param name="type">フレーム種</param>
    /// <param name="name">フレーム名</param>
    /// <param name="frames">指定フレーム配列</param>
    /// <returns>指定フレーム配列の最後尾フレーム</returns>
    ///
    /// <summary>
    /// 新規フレームを指定したフレーム配列に追加
    /// </summary>
    public Frame AddFrame(Type type, string name, List<Frame> frames)
    {
        // NewFrame may return a reused unassigned frame, so the frame's id is not necessarily new.
        Frame frame = NewFrame(type, name);
        frames.Add(frame);
        return frame;
    }

    // ○ 新規フレームを指定したフレーム配列に挿入
    /// <param name="index">挿入インデックス</param>
    /// <param name="type">フレーム種</param>
    /// <param name="name">フレーム名</param>
    /// <param name="frames">指定フレーム配列</param>
    /// <returns>挿入したフレーム</returns>
    ///
    /// <summary>
    /// 新規フレームを指定したフレーム配列に挿入
    /// </summary>
    public Frame InsertFrame(int index, Type type, string name, List<Frame> frames)
    {
        // Inserting at an index beyond Count makes List.Insert throw ArgumentOutOfRangeException.
        Frame frame = NewFrame(type, name);
        frames.Insert(index, frame);
        return frame;
    }

    // ○ フレームを指定したフレーム配列に複製
    /// <param name="frame">元のフレーム</param>
    /// <param name="frames">指定フレーム配列</param>
    /// <returns>指定フレーム配列の最後尾フレーム</returns>
    ///
    /// <summary>
    /// フレームを指定したフレーム配列に複製
    /// </summary>
    public Frame CloneFrame(Frame frame, List<Frame> frames)
    {
        // Reuses an unassigned frame of the same type when one exists and copies the source's
        // values into it. Otherwise it clones the source under the next id, with the source
        // piece's Clone as the allocator.
        Frame cloned = PickFrame(frame._type);
        if (cloned != null)
        {
            frame.CopyTo(cloned);
        }
        else
        {
            cloned = frame.Clone(++_alloc);
            // Clone leaves _patch null, so AllocPiece creates a fresh patch for the copy.
            cloned._piece = AllocPiece(cloned, frame._piece.Clone);
        }

        frames.Add(cloned);
        return cloned;
    }

    // ○ フレーム種変更
    /// <param name="frame">フレーム</param>
    /// <param name="type">変更フレーム種</param>
    /// <param name="frames">指定フレーム配列</param>
    ///
    /// <summary>
    /// フレーム種変更
    /// </summary>
    public void ChangeFrame(Frame frame, Type type, List<Frame> frames)
    {
        // Unlinks any frames controlled by the control before its piece is released. The old
        // piece's patch is dropped, and a default piece of the new type is created; the frame
        // keeps its id and name.
        if (frame._type == Type.Control) UncontrolFrame((Control)frame._piece, frames);
        DeallocPiece(frame);
        frame._type = type;
        frame._piece = AllocPiece(frame, null);
    }

    // ○ フレームを指定したフレーム配列から削除
    /// <param name="frame">フレーム</param>
    /// <param name="frames">指定フレーム配列</param>
    ///
    /// <summary>
    /// フレームを指定したフレーム配列から削除
    /// </summary>
    public void RemoveFrame(Frame frame, List<Frame> frames)
    {
        // Unlike DropFrame, the frame is not parked in the unassigned table, so PickFrame never
        // reuses it.
        if (frame._type == Type.Control) UncontrolFrame((Control)frame._piece, frames);
        DeallocPiece(frame);
        frames.Remove(frame);
    }

    // ○ 指定したフレーム配列を削除
    /// <param name="frames">指定フレーム配列</param>
    ///
    /// <summary>
    /// 指定したフレーム配列を削除
    /// </summary>
    public bool ClearFrames(List<Frame> frames)
    {
        // Releases every piece, then reports whether the list held anything before clearing it.
        foreach (Frame frame in frames) DeallocPiece(frame);
        bool cleared = frames.Count > 0;
        frames.Clear();
        return cleared;
    }


    // ○ フレーム管理：新規フレームを生成
    /// <param name="type">フレーム種</param>
    /// <param name="name">フレーム名</param>
    /// <returns>フレーム</returns>
    private Frame NewFrame(Type type, string name)
    {
        // A new frame takes the next id, so ids run 1, 2, 3 and so on; id 0 is used by group roots
        // and the dictionary's empty piece.
        Frame frame = PickFrame(type);
        if (frame == null)
        {
            frame = new Frame(++_alloc);
            frame._type = type;
            frame._piece = AllocPiece(frame, null);
        }
        frame._name = name;

        return frame;
    }

    // ○ フレーム管理：未割り当てのフレームを選出
    /// <param name="type">フレーム種</param>
    /// <returns>フレーム</returns>
    ///
    /// <summary>
    /// フレーム管理：未割り当てのフレームを選出
    /// </summary>
    Frame PickFrame(Type type)
    {
        // Takes the first unassigned frame of the requested type in the dictionary's enumeration
        // order, and returns null when none exists. A picked frame is marked changed, gets params
        // if missing, rejoins its typed list, and leaves the table.
        Frame frame = null;
        foreach (Frame pick in _frames.Values)
            if (pick._type == type)
            {
                frame = pick;
                break;
            }

        if (frame == null) return frame;

        frame._unchanged = false;
        if (frame._patched == null) frame._patched = new Patch.Params();
        AllocPiece(frame, Piece._thisAllocator);
        _frames.Remove(frame._id);

        return frame;
    }


    // ○ フレームを全て未割り当てします
    /// <param name="frames">指定フレーム配列</param>
    ///
    /// <summary>
    /// フレームを全て未割り当てします
    /// </summary>
    public void DropFrames(List<Frame> frames)
    {
        // Clears each frame's controller link and name before parking it, then empties the
        // caller's list.
        foreach (Frame frame in frames)
        {
            frame._control = null;
            frame._controller = string.Empty;
            DropFrame(frame);
        }
        frames.Clear();
    }

    // ○ フレームを未割り当てします
    /// <param name="frame">フレーム</param>
    public void DropFrame(Frame frame)
    {
        // Parks the frame by id, keeping its piece reference. The piece's patch is dropped and the
        // piece leaves its typed list until PickFrame restores it.
        _frames[frame._id] = frame;
        DeallocPiece(frame);
    }

    // ○ フレーム管理：指定フレームのピースを生成
    /// <param name="frame">フレーム</param>
    /// <param name="allocator">ピース生成で優先的に使うアロケータ</param>
    /// <returns>生成したピース</returns>
    ///
    /// <summary>
    /// フレーム管理：指定フレームのピースを生成
    /// </summary>
    Piece AllocPiece(Frame frame, System.Func<Frame, Piece> allocator)
    {
        // Uses the allocator's piece when given, otherwise a new default piece. A patch is created
        // only when missing: Patch.Pick for Sprite and Draw, TriPatch, NinePatch or StringPatch
        // for the others, each built from frame._patched. Controls get no patch. An unknown type
        // returns null.
        switch (frame._type)
        {
            case PatchBehaviour.Type.Sprite:
                {
                    Sprite sprite = allocator != null ? (Sprite)allocator(frame) : new Sprite(frame);
                    if (sprite._patch == null) sprite._patch = Patch.Pick(frame._patched);
                    _sprites.Add(sprite);
                    return sprite;
                }
            case PatchBehaviour.Type.Sprite3:
                {
                    Sprite3 sprite = allocator != null ? (Sprite3)allocator(frame) : new Sprite3(frame);
                    if (sprite._patch == null) sprite._patch = new TriPatch(frame._patched);
                    _sprite3s.Add(sprite);
                    return sprite;
                }
            case PatchBehaviour.Type.Sprite9:
                {
                    Sprite9 sprite = allocator != null ? (Sprite9)allocator(frame) : new Sprite9(frame);
                    if (sprite._patch == null) sprite._patch = new NinePatch(frame._patched);
                    _sprite9s.Add(sprite);
                    return sprite;
                }
            case PatchBehaviour.Type.Text:
                {
                    Text text = allocator != null ? (Text)allocator(frame) : new Text(frame);
                    if (text._patch == null) text._patch = new StringPatch(frame._patched);
                    _texts.Add(text);
                    return text;
                }
            case PatchBehaviour.Type.Draw:
                {
                    Draw draw = allocator != null ? (Draw)allocator(frame) : new Draw(frame);
                    if (draw._patch == null) draw._patch = Patch.Pick(frame._patched);
                    _draws.Add(draw);
                    return draw;
                }
            case PatchBehaviour.Type.Control:
                {
                    Control control = allocator != null ? (Control)allocator(frame) : new Control(frame);
                    _controls.Add(control);
                    return control;
                }
        }
        return null;
    }

    // ○ フレーム管理：指定フレームのピースを解放
    /// <param name="frame">フレーム</param>
    ///
    /// <summary>
    /// フレーム管理：フレームのピースを解放
    /// </summary>
    private void DeallocPiece(Frame frame)
    {
        // The patch is dropped before the piece leaves its typed list. The frame keeps its _piece
        // reference.
        frame._piece.DropPatch();
        switch (frame._type)
        {
            case PatchBehaviour.Type.Sprite:
                _sprites.Remove((Sprite)frame._piece);
                break;
            case PatchBehaviour.Type.Sprite3:
                _sprite3s.Remove((Sprite3)frame._piece);
                break;
            case PatchBehaviour.Type.Sprite9:
                _sprite9s.Remove((Sprite9)frame._piece);
                break;
            case PatchBehaviour.Type.Text:
                _texts.Remove((Text)frame._piece);
                break;
            case PatchBehaviour.Type.Draw:
                _draws.Remove((Draw)frame._piece);
                break;
            case PatchBehaviour.Type.Control:
                _controls.Remove((Control)frame._piece);
                break;
        }
    }

    // -- コントロール関連
    // ○ 再度コントロールの連結をする
    /// <param name="frames">指定フレーム配列</param>
    ///
    /// <summary>
    /// 再度コントロールの連結をする
    /// </summary>
    public static void RecontrolFrames(List<Frame> frames)
    {
        // For each frame naming a controller, the first frame in the same list with that name
        // supplies the control. The direct cast throws InvalidCastException when that frame's
        // piece is not a Control. With no match the link is nulled but the name is kept.
        foreach (var frame in frames)
            if (frame._controller.Length > 0)
            {
                int i = 0;
                for (; i < frames.Count; i++)
                    if (frame._controller == frames[i]._name)
                    {
                        frame._control = (Control)frames[i]._piece;
                        break;
                    }

                if (i >= frames.Count) frame._control = null;
            }
    }

    // ○ 指定コントロールの連結を解除する
    /// <param name="control">コントロール</param>
    /// <param name="frames">指定フレーム配列</param>
    ///
    /// <summary>
    /// 指定コントロールの連結を解除する
    /// </summary>
    public static void UncontrolFrame(Control control, List<Frame> frames)
    {
        // Clears both the link and the controller name, so a later RecontrolFrames call will not
        // relink the frame.
        foreach (var frame in frames)
            if (frame._control == control)
            {
                frame._control = null;
                frame._controller = string.Empty;
            }
    }


    // -- 変更の指示
    /// <summary>
    /// このフレームを次回強制更新するようにします
    /// </summary>
    /// <param name="frame">強制的に更新を要求するフレーム</param>
    public void InvalidateFrame(Frame frame)
    {
        // Only control pieces get their piece flag cleared: the &= leaves other pieces' flags
        // unchanged.
        frame._unchanged = false;
        frame._piece._unchanged &= frame._type != Type.Control;
        _unchanged = false;
    }

    // ○ スプライトの無効化
    /// <summary>
    /// スプライトを次回強制更新
    /// </summary>
    /// <param name="sprite">強制的に更新を要求するスプライトピース </param>
    public void InvalidateSprite(Sprite sprite)
    {
        // Sprite3 and Sprite9 pass their first part patch (left cap, top-left corner) as the one
        // whose atlas and texture are compared.
        InvalidateSprite(sprite, sprite._patch, sprite._atlas, sprite._texture);
    }

    // ○ 横ストレッチ分割スプライトの無効化
    /// <summary>
    /// 横ストレッチ分割スプライトを次回強制更新
    /// </summary>
    /// <param name="sprite3">強制的に更新を要求させる横ストレッチ分割スプライトピース </param>
    public void InvalidateSprite3(Sprite3 sprite3)
    {
        InvalidateSprite(sprite3, sprite3._patch._leftCap, sprite3._atlas, sprite3._texture);
    }

    // ○ 縦横ストレッチ分割スプライトの無効化
    /// <summary>
    /// 縦横ストレッチ分割スプライトを次回強制更新
    /// </summary>
    /// <param name="sprite9">強制的に更新を要求させる縦横ストレッチ分割スプライトピース </param>
    public void InvalidateSprite9(Sprite9 sprite9)
    {
        InvalidateSprite(sprite9, sprite9._patch._leftTopCorner, sprite9._atlas, sprite9._texture);
    }

    // ○ スプライトの再構築と更新を要求
    /// <param name="sprite">スプライトピース</param>
    /// <param name="patch">スプライトのパッチ</param>
    /// <param name="newAtlas">新たなアトラスのインデックス</param>
    /// <param name="newTexture">新たなアトラステクスチャインデックス</param>
    public void InvalidateSprite(Piece sprite, Patch patch, int newAtlas, int newTexture)
    {
        // When the patch already uses the requested atlas and texture, a redraw is enough.
        // Otherwise the cache is rebuilt so the patch moves to the new texture.
        sprite._unchanged = false;
        if (patch._atlas == PatchBehaviour._worker._atlases[newAtlas] && patch._texture == newTexture)
            _unchanged = false;
        else
            RebuildCache();
    }

    // ○ 文字列テクスチャの無効化
    /// <summary>
    /// 文字列テクスチャを次回強制更新
    /// </summary>
    /// <param name="text">強制的に更新を要求させる文字列ピース</param>
    public void InvalidateText(Text text)
    {
        // Uses the resolved text, which may come from the string bank or a key lookup.
        InvalidateText(text, text.text);
    }

    // ○ 文字列テクスチャの無効化
    /// <summary>
    /// 文字列テクスチャを次回強制更新
    /// </summary>
    /// <param name="text">強制的に更新を要求させる文字列ピース</param>
    /// <param name="tagged">マークアップしてある文字列</param>
    public void InvalidateText(Text text, string tagged)
    {
        // FormStyle returns true when the parsed text or escapes differ from what the patch shows;
        // that requests a rebuild. Identical text only marks the block changed.
        text._unchanged = false;
        if (!text.FormStyle(tagged, _fonts))
            _unchanged = false;
        else
            RebuildCache();
    }

    // ○ 動的描画の無効化
    /// <summary>
    /// 動的描画を次回強制更新
    /// </summary>
    /// <param name="draw">強制的に更新を要求させる動的描画ピース</param>
    public void InvalidateDraw(Draw draw)
    {
        // A draw patch that is not in the cache needs a rebuild to enter it. A cached one only
        // needs a redraw.
        draw._unchanged = false;
        if (draw._patch._cache != null)
            _unchanged = false;
        else
            RebuildCache();
    }

    /// <summary>
    /// コントロールを次回強制更新
    /// </summary>
    /// <param name="control">強制的に更新を要求させるボタンピース</param>
    public void InvalidateControl(Control control)
    {
        // A switch that is not being dragged snaps to a binary value: 0.49 becomes 0, and 0.5
        // becomes 1.
        if (!control._dragging && control._type == Control.Type.Switch)
            if (control._value != 0 || control._value != 1)
                control._value = control._value < 0.5f ? 0 : 1;

        control._unchanged = false;
        // Marks the control's PatchUI bounds entry changed, and stops at the first one found.
        if (_ui != null)
            foreach (var bounds in _ui._bounds)
                if (bounds._control == control)
                {
                    bounds._unchanged = false;
                    break;
                }

        _unchanged = false;
    }

    /// <summary>
    /// 指定したピースを次回強制更新
    /// </summary>
    /// <param name="piece">強制的に更新を要求させるピース</param>
    /// <param name="hidden">指定したピースを強制的に不可視にする</param>
    /// <param name="color">指定したピースの色を強制的にすべて指定した値にする</param>
    /// <param name="position">パッチの移動先を強制的に上書きする</param>
    /// <param name="rotation">パッチの回転度合を強制的に上書きする</param>
    /// <param name="scale">パッチの拡大度合を強制的に上書きする</param>
    /// <param name="width">パッチの矩形サイズを上書きする</param>
    /// <param name="height">パッチの矩形サイズを上書きする</param>
    /// <param name="pivot">ピボットを上書きする</param>
    /// <param name="state">コントロール状態を上書きする</param>
    /// <param name="value">スライドバー値を上書きする</param>
    /// <param name="atlas">アトラスを上書きする</param>
    /// <param name="map">マップを上書きする</param>
    /// <param name="texture">テクスチャを上書きする</param>
    /// <param name="font">フォントを上書きする</param>
    /// <param name="text">文字列テクスチャの元になる文字列を上書きする</param>
    public void InvalidatePiece(Piece piece, bool? hidden = null, Color32? color = null, Vector3? position = null, Vector3? rotation = null, Vector3? scale = null, float? width = null, float? height = null, TextAnchor? pivot = null, Frame.State? state = null, float? value = null, int? atlas = null, int? map = null, int? texture = null, int? font = null, string text = null)
    {
        // Each argument given is compared to the current value before being written. Hidden,
        // position, rotation, scale and color clear frame._unchanged, and for control pieces the
        // piece flag too. Size, pivot, atlas, map, texture, font and text clear piece._unchanged.
        // Changing only a sprite's position never triggers a rebuild.
        Frame frame = piece._frame;
        if (hidden != null)
        {
            frame._unchanged &= frame._hidden == (bool)hidden && hidden != null;
            piece._unchanged &= frame._type != Type.Control || frame._unchanged;
            frame._hidden = (bool)hidden;
        }
        if (position != null)
        {
            frame._unchanged &= frame._position == (Vector3)position && position != null;
            piece._unchanged &= frame._type != Type.Control || frame._unchanged;
            frame._position = (Vector3)position;
        }
        if (rotation != null)
        {
            frame._unchanged &= frame._rotation == (Vector3)rotation && rotation != null;
            piece._unchanged &= frame._type != Type.Control || frame._unchanged;
            frame._rotation = (Vector3)rotation;
        }
        if (scale != null)
        {
            frame._unchanged &= frame._scale == (Vector3)scale && scale != null;
            piece._unchanged &= frame._type != Type.Control || frame._unchanged;
            frame._scale = (Vector3)scale;
        }
        if (color != null)
        {
            // Color affects only the frame flag, even for controls.
            frame._unchanged &= frame._color.Equals((Color32)color);
            frame._color = (Color32)color;
        }
        if (width != null)
        {
            piece._unchanged &= piece._width == (float)width && width != null;
            piece._width = (float)width;
        }
        if (height != null)
        {
            piece._unchanged &= piece._height == (float)height && height != null;
            piece._height = (float)height;
        }
        if (pivot != null)
        {
            piece._unchanged &= piece._pivot == (TextAnchor)pivot && pivot != null;
            piece._pivot = (TextAnchor)pivot;
        }
        // On a drawable frame the state is its visibility mask _states. On a control it sets the
        // control's current _state.
        if (state != null)
            if (frame._type != Type.Control)
            {
                frame._unchanged &= frame._states == (Frame.State)state && state != null;
                frame._states = (Frame.State)state;
            }
            else
            {
                Control control = (Control)piece;
                control._unchanged &= control._state == (Frame.State)state && state != null;
                control._state = (Frame.State)state;
            }
        // The value is applied only to control pieces and ignored for every other type.
        if (value != null && frame._type == Type.Control)
        {
            Control control = (Control)piece;
            control._unchanged &= control._value == (float)value && value != null;
            control._value = (float)value;
        }
        // Atlas, map and texture apply only to the three sprite kinds and are ignored otherwise.
        if (atlas != null)
            switch (frame._type)
            {
                case Type.Sprite:
                    Sprite sprite = (Sprite)piece;
                    sprite._unchanged &= sprite._atlas == (int)atlas && atlas != null;
                    sprite._atlas = (int)atlas;
                    break;
                case Type.Sprite3:
                    Sprite3 sprite3 = (Sprite3)piece;
                    sprite3._unchanged &= sprite3._atlas == (int)atlas && atlas != null;
                    sprite3._atlas = (int)atlas;
                    break;
                case Type.Sprite9:
                    Sprite9 sprite9 = (Sprite9)piece;
                    sprite9._unchanged &= sprite9._atlas == (int)atlas && atlas != null;
                    sprite9._atlas = (int)atlas;
                    break;
            }
        if (map != null)
            switch (frame._type)
            {
                case Type.Sprite:
                    Sprite sprite = (Sprite)piece;
                    sprite._unchanged &= sprite._map == (int)map && map != null;
                    sprite._map = (int)map;
                    break;
                case Type.Sprite3:
                    Sprite3 sprite3 = (Sprite3)piece;
                    sprite3._unchanged &= sprite3._map == (int)map && map != null;
                    sprite3._map = (int)map;
                    break;
                case Type.Sprite9:
                    Sprite9 sprite9 = (Sprite9)piece;
                    sprite9._unchanged &= sprite9._map == (int)map && map != null;
                    sprite9._map = (int)map;
                    break;
            }
        if (texture != null)
            switch (frame._type)
            {
                case Type.Sprite:
                    Sprite sprite = (Sprite)piece;
                    sprite._unchanged &= sprite._texture == (int)texture && texture != null;
                    sprite._texture = (int)texture;
                    break;
                case Type.Sprite3:
                    Sprite3 sprite3 = (Sprite3)piece;
                    sprite3._unchanged &= sprite3._texture == (int)texture && texture != null;
                    sprite3._texture = (int)texture;
                    break;
                case Type.Sprite9:
                    Sprite9 sprite9 = (Sprite9)piece;
                    sprite9._unchanged &= sprite9._texture == (int)texture && texture != null;
                    sprite9._texture = (int)texture;
                    break;
            }
        // Font applies only to Text and Draw pieces.
        if (font != null)
            switch (frame._type)
            {
                case Type.Text:
                    Text t = (Text)piece;
                    t._unchanged &= t._font == (int)font && font != null;
                    t._font = (int)font;
                    break;
                case Type.Draw:
                    Draw draw = (Draw)piece;
                    draw._unchanged &= draw._font == (int)font && font != null;
                    draw._font = (int)font;
                    break;
            }
        // The comparison uses the resolved text getter, and the setter then also resets _string to
        // 0 or −1.
        if (text != null)
            switch (frame._type)
            {
                case Type.Text:
                    Text t = (Text)piece;
                    t._unchanged &= t.text == text;
                    t.text = (string)text;
                    break;
                case Type.Draw:
                    Draw draw = (Draw)piece;
                    draw._unchanged &= draw.text == text;
                    draw.text = (string)text;
                    break;
            }

        // Any frame-level change is enough to defeat the early exit in Update.
        if (!frame._unchanged) _unchanged = false;
        // Piece-level changes go to the type's own Invalidate method, which decides between a
        // redraw and a cache rebuild, for example when a sprite switches to a different texture.
        if (!piece._unchanged)
            switch (frame._type)
            {
                case Type.Sprite:
                    InvalidateSprite((Sprite)piece);
                    break;
                case Type.Sprite3:
                    InvalidateSprite3((Sprite3)piece);
                    break;
                case Type.Sprite9:
                    InvalidateSprite9((Sprite9)piece);
                    break;
                case Type.Text:
                    InvalidateText((Text)piece);
                    break;
                case Type.Draw:
                    InvalidateDraw((Draw)piece);
                    break;
                case Type.Control:
                    InvalidateControl((Control)piece);
                    break;
            }
    }


    // -- 未割当フレームの辞書オブジェクト
    /// <typeparam name="PieceType">ピースの型</typeparam>
    ///
    /// <summary>
    /// 未割当フレームの辞書オブジェクト
    /// </summary>
    public struct PieceDictionary<PieceType> where PieceType : Piece, new()
    {
        /// <value name="_block">ブロック</value>
        private PatchBlock _block;

        /// <value name="_nullPiece">空のピース</value>
        private static PieceType _nullPiece;

        /// <summary>
        /// 空のピースを返す
        /// </summary>
        private static PieceType nullPiece
        {
            // Created once per PieceType with Frame(0), then shared. Every lookup miss returns
            // this one instance, so invalidating a missing name acts on it and not on any frame of
            // the block.
            get
            {
                if (_nullPiece == null) _nullPiece = new PieceType {_frame = new Frame(0)};
                return _nullPiece;
            }
        }

        /// <summary>
        /// 未割当フレームの辞書オブジェクト
        /// </summary>
        public PieceDictionary(PatchBlock block)
        {
            // The owning properties create a new struct on each access, and this block reference
            // is the only state it holds.
            _block = block;
        }


        // -- 配列アクセスでピースを参照の取り出し
        /// <value name="index">配列インデックス</value>
        /// <returns>ピースの参照
        /// <para>見つからなかったら空ピースを返す</para></returns>
        ///
        /// <summary>
        /// 配列アクセスでピースを参照の取り出し
        /// </summary>
        public PieceType this[int index]
        {
            get
            {
                // Indexes _group directly; an index out of range throws
                // ArgumentOutOfRangeException, while a piece of another type yields the empty
                // piece.
                PieceType piece = _block._group[index]._piece as PieceType;
                if (piece == null) piece = nullPiece;
                return piece;
            }
        }

        /// <summary>
        /// 配列添字アクセス：見つからなかったら空のピースを返す
        /// </summary>
        /// <param name="name">フレームの名前</param>
        /// <returns>ピースの参照</returns>
        public PieceType this[string name]
        {
            get
            {
                // Uses the same list choice as FindPiece: the first group's frames when it holds
                // any, otherwise _group.
                PieceType piece = _block.FindPiece<PieceType>(name);
                if (piece == null) piece = nullPiece;
                return piece;
            }
        }

        /// <summary>
        /// 配列添字アクセス：見つからなかったら空のピースを返す
        /// </summary>
        /// <param name="group">指定フレーム配列群</param>
        /// <param name="index">配列インデックス</param>
        /// <returns>ピースの参照</returns>
        public PieceType this[int group, int index]
        {
            get
            {
                // Indexes the given group's frames, with the same throw and fallback rules as the
                // single index.
                PieceType piece = _block._groups[group]._frames[index]._piece as PieceType;
                if (piece == null) piece = nullPiece;
                return piece;
            }
        }

        /// <summary>
        /// 配列添字アクセス：見つからなかったら空のピースを返す
        /// </summary>
        /// <param name="group">指定フレーム配列群</param>
        /// <param name="name">フレームの名前</param>
        /// <returns>ピースの参照</returns>
        public PieceType this[int group, string name]
        {
            get
            {
                // Name search restricted to the given group's frames.
                PieceType piece = _block.FindPiece<PieceType>(name, _block._groups[group]._frames);
                if (piece == null) piece = nullPiece;
                return piece;
            }
        }

        /// <summary>
        /// 指定したインデックスのピースを強制的に更新指示
        /// </summary>
        /// <param name="index">配列インデックス</param>
        /// <param name="hidden">指定したピースを強制的に不可視にする</param>
        /// <param name="color">指定したピースの色を強制的にすべて指定した値にする</param>
        /// <param name="position">パッチの移動先を強制的に上書きする</param>
        /// <param name="rotation">パッチの回転度合を強制的に上書きする</param>
        /// <param name="scale">パッチの拡大度合を強制的に上書きする</param>
        /// <param name="width">パッチの矩形サイズを上書きする</param>
        /// <param name="height">パッチの矩形サイズを上書きする</param>
        /// <param name="pivot">ピボットを上書きする</param>
        /// <param name="state">コントロール状態を上書きする</param>
        /// <param name="value">スライドバー値を上書きする</param>
        /// <param name="atlas">アトラスを上書きする</param>
        /// <param name="map">マップを上書きする</param>
        /// <param name="texture">テクスチャを上書きする</param>
        /// <param name="font">フォントを上書きする</param>
        /// <param name="text">文字列テクスチャの元になる文字列を上書きする</param>
        public void Invalidate(int index, bool? hidden = null, Color32? color = null, Vector3? position = null, Vector3? rotation = null, Vector3? scale = null, float? width = null, float? height = null, TextAnchor? pivot = null, Frame.State? state = null, float? value = null, int? atlas = null, int? map = null, int? texture = null, int? font = null, string text = null)
        {
            // The lookup falls back to the empty piece, so a bad index or wrong type invalidates
            // that empty piece instead of throwing.
            _block.InvalidatePiece(this[index], hidden, color, position, rotation, scale, width, height, pivot, state, value, atlas, map, texture, font, text);
        }

        /// <summary>
        /// 指定した名前のピースを強制的に更新指示
        /// </summary>
        /// <param name="name">フレームの名前</param>
        /// <param name="hidden">指定したピースを強制的に不可視にする</param>
        /// <param name="color">指定したピースの色を強制的にすべて指定した値にする</param>
        /// <param name="position">パッチの移動先を強制的に上書きする</param>
        /// <param name="rotation">パッチの回転度合を強制的に上書きする</param>
        /// <param name="scale">パッチの拡大度合を強制的に上書きする</param>
        /// <param name="width">パッチの矩形サイズを上書きする</param>
        /// <param name="height">パッチの矩形サイズを上書きする</param>
        /// <param name="pivot">ピボットを上書きする</param>
        /// <param name="state">コントロール状態を上書きする</param>
        /// <param name="value">スライドバー値を上書きする</param>
        /// <param name="atlas">アトラスを上書きする</param>
        /// <param name="map">マップを上書きする</param>
        /// <param name="texture">テクスチャを上書きする</param>
        /// <param name="font">フォントを上書きする</param>
        /// <param name="text">文字列テクスチャの元になる文字列を上書きする</param>
        public void Invalidate(string name, bool? hidden = null, Color32? color = null, Vector3? position = null, Vector3? rotation = null, Vector3? scale = null, float? width = null, float? height = null, TextAnchor? pivot = null, Frame.State? state = null, float? value = null, int? atlas = null, int? map = null, int? texture = null, int? font = null, string text = null)
        {
            // A missing name is forwarded as the empty piece.
            _block.InvalidatePiece(this[name], hidden, color, position, rotation, scale, width, height, pivot, state, value, atlas, map, texture, font, text);
        }

        /// <summary>
        /// 指定したグループとインデックスのピースを強制的に更新指示
        /// </summary>
        /// <param name="group">指定フレーム配列群</param>
        /// <param name="index">配列インデックス</param>
        /// <param name="hidden">指定したピースを強制的に不可視にする</param>
        /// <param name="color">指定したピースの色を強制的にすべて指定した値にする</param>
        /// <param name="position">パッチの移動先を強制的に上書きする</param>
        /// <param name="rotation">パッチの回転度合を強制的に上書きする</param>
        /// <param name="scale">パッチの拡大度合を強制的に上書きする</param>
        /// <param name="width">パッチの矩形サイズを上書きする</param>
        /// <param name="height">パッチの矩形サイズを上書きする</param>
        /// <param name="pivot">ピボットを上書きする</param>
        /// <param name="state">コントロール状態を上書きする</param>
        /// <param name="value">スライドバー値を上書きする</param>
        /// <param name="atlas">アトラスを上書きする</param>
        /// <param name="map">マップを上書きする</param>
        /// <param name="texture">テクスチャを上書きする</param>
        /// <param name="font">フォントを上書きする</param>
        /// <param name="text">文字列テクスチャの元になる文字列を上書きする</param>
        public void Invalidate(int group, int index, bool? hidden = null, Color32? color = null, Vector3? position = null, Vector3? rotation = null, Vector3? scale = null, float? width = null, float? height = null, TextAnchor? pivot = null, Frame.State? state = null, float? value = null, int? atlas = null, int? map = null, int? texture = null, int? font = null, string text = null)
        {
            // Group and index are resolved by the two-index accessor.
            _block.InvalidatePiece(this[group, index], hidden, color, position, rotation, scale, width, height, pivot, state, value, atlas, map, texture, font, text);
        }

        /// <summary>
        /// 指定したグループと名前のピースを強制的に更新指示
        /// </summary>
        /// <param name="group">指定フレーム配列群</param>
        /// <param name="name">フレームの名前</param>
        /// <param name="hidden">指定したピースを強制的に不可視にする</param>
        /// <param name="color">指定したピースの色を強制的にすべて指定した値にする</param>
        /// <param name="position">パッチの移動先を強制的に上書きする</param>
        /// <param name="rotation">パッチの回転度合を強制的に上書きする</param>
        /// <param name="scale">パッチの拡大度合を強制的に上書きする</param>
        /// <param name="width">パッチの矩形サイズを上書きする</param>
        /// <param name="height">パッチの矩形サイズを上書きする</param>
        /// <param name="pivot">ピボットを上書きする</param>
        /// <param name="state">コントロール状態を上書きする</param>
        /// <param name="value">スライドバー値を上書きする</param>
        /// <param name="atlas">アトラスを上書きする</param>
        /// <param name="map">マップを上書きする</param>
        /// <param name="texture">テクスチャを上書きする</param>
        /// <param name="font">フォントを上書きする</param>
        /// <param name="text">文字列テクスチャの元になる文字列を上書きする</param>
        public void Invalidate(int group, string name, bool? hidden = null, Color32? color = null, Vector3? position = null, Vector3? rotation = null, Vector3? scale = null, float? width = null, float? height = null, TextAnchor? pivot = null, Frame.State? state = null, float? value = null, int? atlas = null, int? map = null, int? texture = null, int? font = null, string text = null)
        {
            // Group and name are resolved by the group-and-name accessor.
            _block.InvalidatePiece(this[group, name], hidden, color, position, rotation, scale, width, height, pivot, state, value, atlas, map, texture, font, text);
        }
    }



    // -- スプライト画像ピース
    /// <summary>
    /// スプライト画像ピース
    /// </summary>
    [System.Serializable]
    public class Sprite:Piece
    {
        /// <summary> 色伸し具合 </summary>
        public	Fill	_fill;

        /// <summary> アトラスインデックス </summary>
        public	int	_atlas;

        /// <summary> アトラスBMP </summary>
        public	int	_texture;

        /// <summary> マップインデックス </summary>
        public	int	_map;

        /// <summary> マップ切詰設定 </summary>
        public	Vector4	_trim;

        /// <summary> 反転の有無 </summary>
        public	Patch.Flip	_flip;

        /// <summary> スプライトパッチ </summary>
        public Patch	_patch;

        /// <summary>
        /// スプライト画像ピース
        /// </summary>
        public Sprite()
        {
        }

        /// <summary>
        /// スプライト画像ピース
        /// </summary>
        /// <param name="frame">フレーム</param>
        public Sprite(Frame frame)
        {
            // The frame link is the only state this constructor sets; AllocPiece attaches the
            // patch afterwards.
            _frame = frame;
        }

        /// <summary>
        /// ピースを複製する
        /// </summary>
        public override Piece Clone(Frame frame)
        {
            // MemberwiseClone copies every field, including value fields such as _trim. _patch is
            // cleared so AllocPiece builds a fresh one, and _unchanged is cleared so the first
            // Update loads the mapping.
            Sprite piece = (Sprite)MemberwiseClone();
            piece._unchanged = false;
            piece._frame = frame;
            piece._patch = null;
            return piece;
        }

        // ○ ピースの値のコピー
        /// <param name="piece">コピー先のスプライト</param>
        ///
        /// <summary>
        /// ピースの値のコピー
        /// </summary>
        public override void CopyTo(Piece piece)
        {
            // Copies settings only. The target keeps its own frame and patch, and is marked
            // changed so its patch reloads.
            Sprite sprite = (Sprite)piece;
            sprite._unchanged = false;
            sprite._width = _width;
            sprite._height = _height;
            sprite._pivot = _pivot;
            sprite._fill = _fill;
            sprite._atlas = _atlas;
            sprite._texture = _texture;
            sprite._map = _map;
            sprite._trim = _trim;
            sprite._flip = _flip;
        }

        /// <summary>
        /// ピースのエンジンコンポーネントを未割当する
        /// </summary>
        public override void DropPatch()
        {
            // Drops the patch and nulls the reference, so AllocPiece creates a new one if the
            // piece is reused.
            if (_patch != null)
            {
                _patch.Drop();
                _patch = null;
            }
        }

        /// <summary>
        /// ピースのエンジンコンポーネントをキャッシュから除外
        /// </summary>
        public void UncachePatch()
        {
            // Keeps the patch object, so a later update can put it back into the cache.
            if (_patch != null) _patch.Uncache();
        }

        /// <summary>
        /// 画像の色を伸ばす
        /// </summary>
        public enum Fill
        {
            /// <summary>
            /// None: every time the piece changes, Update resets the width and height to the map
            /// rect's size.
            /// </summary>
            None, // 等倍
            /// <summary>
            /// Stretch keeps the set size with a single fill cell; a 0×0 size still falls back to
            /// the map size.
            /// </summary>
            Stretch, // 伸ばす
            /// <summary>
            /// Tile repeats the map ceil(size / map size) times per axis. Sprite3 and Sprite9 pass
            /// Tile to their patch as a boolean.
            /// </summary>
            Tile, // 並べる
        }
    }


    // -- 横ストレッチ分割スプライト画像ピース


    /// <summary>
    /// 横に分割されたスプライト画像ピース
    /// </summary>
    [System.Serializable]
    public class Sprite3:Piece
    {
        /// <summary>
        /// 左キャップと中央の継ぎ目とストレッチ比率
        /// </summary>
        public Vector2 _cap;

        /// <summary>
        /// 中央のストレッチ片と右キャップとの間隔
        /// </summary>
        public float _gap;

        /// <summary>
        /// 色伸し具合
        /// </summary>
        public	Sprite.Fill	_fill;

        /// <summary>
        /// アトラスインデックス
        /// </summary>
        public	int	_atlas;

        /// <summary>
        /// アトラスBMP
        /// </summary>
        public	int	_texture;

        /// <summary>
        /// マップインデックス
        /// </summary>
        public	int	_map;

        /// <summary>
        /// マップ切詰設定
        /// </summary>
        public	Vector4	_trim;

        /// <summary>
        /// 反転の有無
        /// </summary>
        public	Patch.Flip	_flip;

        /// <summary>
        /// スプライト3連結プリミティブ
        /// </summary>
        public	TriPatch	_patch;

        /// <summary>
        /// スプライトピース
        /// </summary>
        public Sprite3()
        {

        }

        /// <summary>
        /// スプライトピース
        /// </summary>
        /// <param name="frame">フレーム</param>
        public Sprite3(Frame frame)
        {
            // Sets only the frame link; the TriPatch is attached by AllocPiece.
            _frame = frame;
        }

        /// <summary>
        /// ピースを複製する
        /// </summary>
        public override Piece Clone(Frame frame)
        {
            // Same cloning rules as Sprite: the copy has no patch and is marked changed.
            Sprite3 piece = (Sprite3)MemberwiseClone();
            piece._unchanged = false;
            piece._frame = frame;
            piece._patch = null;
            return piece;
        }

        // ○ ピースの値のコピー
        /// <param name="piece">コピー先のスプライト</param>
        ///
        /// <summary>
        /// ピースの値のコピー
        /// </summary>
        public override void CopyTo(Piece piece)
        {
            // Includes the cap and gap values that Update hands to the TriPatch each pass.
            Sprite3 sprite = (Sprite3)piece;
            sprite._unchanged = false;
            sprite._width = _width;
            sprite._height = _height;
            sprite._pivot = _pivot;
            sprite._cap = _cap;
            sprite._gap = _gap;
            sprite._atlas = _atlas;
            sprite._texture = _texture;
            sprite._map = _map;
            sprite._trim = _trim;
            sprite._flip = _flip;
        }

        /// <summary>
        /// ピースのエンジンコンポーネントを未割当する
        /// </summary>
        public override void DropPatch()
        {
            // Drops the whole three-part patch and nulls the reference.
            if (_patch != null)
            {
                _patch.Drop();
                _patch = null;
            }
        }

        /// <summary>
        /// ピースのエンジンコンポーネントをキャッシュから除外
        /// </summary>
        public void UncachePatch()
        {
            // Uncaches the patch but keeps it for reuse.
            if (_patch != null) _patch.Uncache();
        }
    }


    // -- 縦横ストレッチ分割スプライト画像ピース


    /// <summary>
    /// 縦横に分割されたスプライト画像ピース
    /// </summary>
    [System.Serializable]
    public class Sprite9:Piece
    {
        /// <summary>
        /// 欠けた部分　-1,-1,1,1のときそれぞれ左下右上端からの距離
        /// </summary>
        public Vector4 _edge;

        /// <summary>
        /// 継ぎ目だけ描く
        /// </summary>
        public bool _bordersOnly;

        /// <summary>
        /// 色伸し具合
        /// </summary>
        public	Sprite.Fill	_fill;

        /// <summary>
        /// アトラスインデックス
        /// </summary>
        public	int	_atlas;

        /// <summary>
        /// アトラスBMP
        /// </summary>
        public	int	_texture;

        /// <summary>
        /// マップインデックス
        /// </summary>
        public	int	_map;

        /// <summary>
        /// マップ切詰設定
        /// </summary>
        public	Vector4	_trim;

        /// <summary>
        /// 反転の有無
        /// </summary>
        public	Patch.Flip	_flip;

        /// <summary>
        /// スプライト9連結プリミティブ
        /// </summary>
        public	NinePatch	_patch;

        /// <summary>
        /// スプライトピース
        /// </summary>
        public Sprite9()
        {

        }

        /// <summary>
        /// スプライトピース
        /// </summary>
        /// <param name="frame">フレーム</param>
        public Sprite9(Frame frame)
        {
            // Sets only the frame link; the NinePatch is attached by AllocPiece.
            _frame = frame;
        }

        /// <summary>
        /// ピースを複製する
        /// </summary>
        public override Piece Clone(Frame frame)
        {
            // Same cloning rules as Sprite: the copy has no patch and is marked changed.
            Sprite9 piece = (Sprite9)MemberwiseClone();
            piece._unchanged = false;
            piece._frame = frame;
            piece._patch = null;
            return piece;
        }

        // ○ ピースの値のコピー
        /// <param name="piece">コピー先のスプライト</param>
        ///
        /// <summary>
        /// ピースの値のコピー
        /// </summary>
        public override void CopyTo(Piece piece)
        {
            // Includes _edge and _bordersOnly, which Update copies into the NinePatch each pass.
            Sprite9 sprite = (Sprite9)piece;
            sprite._unchanged = false;
            sprite._width = _width;
            sprite._height = _height;
            sprite._pivot = _pivot;
            sprite._edge = _edge;
            sprite._bordersOnly = _bordersOnly;
            sprite._atlas = _atlas;
            sprite._texture = _texture;
            sprite._map = _map;
            sprite._trim = _trim;
            sprite._flip = _flip;
        }

        /// <summary>
        /// ピースのエンジンコンポーネントを未割当する
        /// </summary>
        public override void DropPatch()
        {
            // Drops the nine-part patch and nulls the reference.
            if (_patch != null)
            {
                _patch.Drop();
                _patch = null;
            }
        }

        /// <summary>
        /// ピースのエンジンコンポーネントをキャッシュから除外
        /// </summary>
        public void UncachePatch()
        {
            // Uncaches the patch but keeps it for reuse.
            if (_patch != null) _patch.Uncache();
        }
    }



    // -- 文字列テクスチャ画像ピース

    /// <summary>
    /// 文字列テクスチャ画像ピース
    /// </summary>
    [System.Serializable]
    public class Text : Piece
    {
        /// <summary> フォントバンク番号 </summary>
        public	int	_font;

        /// <summary> 行内配置: 左寄せ(0),中央寄せ(1),右寄せ(2) </summary>
        public	PatchForms.Align	_align;

        /// <summary> 字間 </summary>
        public	float	_letterSpace;

        /// <summary> 行間 </summary>
        public	float	_lineSpace;

        /// <summary> 単語折返し </summary>
        public	bool	_wordWrap;

        /// <summary> 行数の上限 </summary>
        public	int	_lineLimit;

        /// <summary> 文字列バンク番号 </summary>
        public	int	_string;

        /// <summary> 装飾付の表記 </summary>
        [System.NonSerialized]
        public	string	_formed;

        /// <summary> 装飾部分の位置 </summary>
        public	PatchForms.Escape[]	_escapes;

        /// <summary> スプライトパッチ </summary>
        public StringPatch	_patch;

        /// <summary> 文字列 </summary>
        public	string	_text = string.Empty;

        /// <summary> 色ステート変更部分 </summary>
        [System.NonSerialized]
        public	Color32[]	_colors = new Color32[0];

        /// <summary>
        /// 文字列テクスチャ画像ピース
        /// </summary>
        public Text()
        {
        }

        /// <summary>
        /// 文字列テクスチャ画像ピース
        /// </summary>
        /// <param name="frame">フレーム</param>
        public Text(Frame frame)
        {
            // Sets only the frame link; the StringPatch is attached by AllocPiece.
            _frame = frame;
        }


        // -- アクセサ
        /// <summary>
        /// 文字列
        /// </summary>
        public string text
        {
            // With _string ≥ 0, a non-empty _text is returned as is, and an empty one reads the
            // worker's string bank at _string. With _string < 0, a non-empty _text is a key for
            // StringForKey, and an empty one yields empty.
            get { return _string >= 0 ? (_text.Length > 0 ? _text : PatchBehaviour._worker._strings[_string]) : (_text.Length > 0 ? PatchBehaviour._worker.StringForKey(_text) : _text); }
            // Setting "Hello" stores _string 0, so the getter returns "Hello" directly. Setting ""
            // stores −1, so the getter returns "".
            set { _string = value.Length > 0 ? 0 : -1;_text = value; }
        }


        // -- スタイル付文字列の解析

        // ○ スタイル付文字列の解析
        /// <value name="fonts">文字バンクの配列群</value>
        ///
        /// <returns name="modified">文字列の比較結果
        /// <para>解析結果がパッチの表記と合致する場合 <c>false</c>である</para></returns>
        public bool FormStyle(List<int> fonts)
        {
            // Parses the resolved text, not the raw _text field.
            return FormStyle(text, fonts);
        }

        // ○ スタイル付文字列の解析
        /// <value name="t">スタイル付文字列</value>
        /// <value name="fonts">文字バンクの配列群</value>
        ///
        /// <returns name="modified">文字列の比較結果
        /// <para>解析結果がパッチの表記と合致する場合 <c>false</c>である</para></returns>
        public bool FormStyle(string t, List<int> fonts)
        {
            // Parsing fills _formed and _escapes and may replace _colors through the ref argument.
            // The result is true when there is no patch yet, or when the formed text or escapes
            // differ from the patch's.
            _formed = PatchForms.Parse(t, PatchBehaviour._worker._fonts[_font], out _escapes, ref _colors, fonts);
            return _patch == null || !(_patch._formed == _formed) || !PatchForms.SameEscapes(_patch._escapes, _escapes);
        }


        // ○ ピースを複製する
        /// <param name="frame">フレーム</param>
        /// <returns> 全く同じ色、大きさなどの設定値を持ったピース</returns>
        ///
        /// <summary>
        /// ピースを複製する
        /// </summary>
        public override Piece Clone(Frame frame)
        {
            // MemberwiseClone gives the copy the same _escapes and _colors arrays as the source.
            // Only _patch is cleared, and the copy is marked changed.
            Text piece = (Text)MemberwiseClone();
            piece._frame = frame;
            piece._unchanged = false;
            piece._patch = null;
            return piece;
        }

        // ○ ピースの値のコピー
        /// <param name="piece">コピー先のスプライト</param>
        ///
        /// <summary>
        /// ピースの値のコピー
        /// </summary>
        public override void CopyTo(Piece piece)
        {
            // Copies settings and gives the target its own copies of the arrays. When the source
            // has no escapes, the target keeps its current ones.
            Text text = (Text)piece;
            text._unchanged     = false;
            text._width         = _width;
            text._height        = _height;
            text._pivot         = _pivot;
            text._font          = _font;
            text._align         = _align;
            text._letterSpace   = _letterSpace;
            text._lineSpace     = _lineSpace;
            text._lineLimit     = _lineLimit;
            text._wordWrap      = _wordWrap;
            text._string        = _string;
            text._text          = _text;
            text._formed        = _formed;

            if (_escapes != null)
                text._escapes   = (PatchForms.Escape[])_escapes.Clone();
            text._colors        = (Color32[])_colors.Clone();
        }


        // ○ ピースのエンジンコンポーネントを未割当する
        /// <summary>
        /// ピースのエンジンコンポーネントを未割当する
        /// </summary>
        public override void DropPatch()
        {
            // Drops the string patch and nulls the reference.
            if (_patch != null)
            {
                _patch.Drop();
                _patch = null;
            }
        }

        /// <summary>
        /// ピースのエンジンコンポーネントをキャッシュから除外
        /// </summary>
        public void UncachePatch()
        {
            // Uncaches the string patch but keeps it for reuse.
            if (_patch != null) _patch.Uncache();
        }
    }


    // -- 動的テクスチャ描画ピース

    /// <summary>
    /// 動的描画ピース
    /// </summary>
    [System.Serializable]
    public class Draw:Piece
    {
        /// <summary> フォントバンク番号 </summary>
        public	int	_font;

        /// <summary> 文字列バンク番号 </summary>
        public	int	_string;

        /// <summary>
        /// Shared by every Draw and never reset, it gives each new atlas a distinct name suffix: 1,
        /// 2, 3 and so on.
        /// </summary>
        private static int _alloc;

        /// <summary> アトラス </summary>
        [System.NonSerialized]
        public	PatchWorker.Atlas	_atlas;

        /// <summary> スプライトパッチ </summary>
        public Patch	_patch;

        /// <summary> 文字列 </summary>
        public	string	_text = string.Empty;

        /// <summary> 背景色 </summary>
        public	Color	_backgroundColor = Color.clear;

        /// <summary> 文字色 </summary>
        public	Color	_fillColor = Color.white;

        /// <summary> 縁取り色 </summary>
        public	Color	_strokeColor = Color.clear;

        /// <summary>
        /// 動的描画ピース
        /// </summary>
        public Draw()
        {
            // Even a default-constructed Draw owns its own atlas, which Update prints the text
            // into.
            _atlas = new PatchWorker.Atlas("patch_draw" + (++_alloc));
        }

        /// <summary>
        /// 動的描画ピース
        /// </summary>
        /// <param name="frame">フレーム</param>
        public Draw(Frame frame)
        {
            // Each frame-bound Draw also gets its own uniquely named atlas.
            _frame = frame;
            _atlas = new PatchWorker.Atlas("patch_draw" + (++_alloc));
        }


        // -- アクセサ
        // ○ 文字列
        /// <summary>
        /// 文字列
        /// </summary>
        public string text
        {
            get
            {
                // Resolves the text under the same rules as Text.text.
                return _string >= 0
                    ? (_text.Length > 0 ? _text : PatchBehaviour._worker._strings[_string])
                    : (_text.Length > 0 ? PatchBehaviour._worker.StringForKey(_text) : _text);
            }
            // A non-empty value sets _string to 0 and an empty one to −1, as in Text.
            set { _string = value.Length > 0 ? 0 : -1;_text = value; }
        }


        // ○ ピースを複製する
        /// <param name="frame">フレーム</param>
        /// <returns> 全く同じ色、大きさなどの設定値を持ったピース</returns>
        ///
        /// <summary>
        /// ピースを複製する
        /// </summary>
        public override Piece Clone(Frame frame)
        {
            // The clone gets a new atlas, so the two pieces never print into the same texture.
            // _patch is cleared for AllocPiece.
            Draw piece = (Draw)MemberwiseClone();
            piece._frame = frame;
            piece._unchanged = false;
            piece._atlas = new PatchWorker.Atlas("patch_draw" + (++_alloc));
            piece._patch = null;
            return piece;
        }

        // ○ ピースの値のコピー
        /// <param name="piece">コピー先のスプライト</param>
        ///
        /// <summary>
        /// ピースの値のコピー
        /// </summary>
        public override void CopyTo(Piece piece)
        {
            // Copies fonts, text and colors. The target keeps its own atlas and patch and is
            // marked changed, so it prints again.
            Draw draw = (Draw)piece;
            draw._unchanged = false;
            draw._width = _width;
            draw._height = _height;
            draw._pivot = _pivot;
            draw._font = _font;
            draw._string = _string;
            draw._text = _text;
            draw._backgroundColor = _backgroundColor;
            draw._fillColor = _fillColor;
            draw._strokeColor = _strokeColor;
        }


        // ○ ピースのエンジンコンポーネントを未割当する
        /// <summary>
        /// ピースのエンジンコンポーネントを未割当する
        /// </summary>
        public override void DropPatch()
        {
            // Drops the patch and nulls the reference; the atlas stays with the piece.
            if (_patch != null)
            {
                _patch.Drop();
                _patch = null;
            }
        }

        /// <summary>
        /// ピースのエンジンコンポーネントをキャッシュから除外
        /// </summary>
        public void UncachePatch()
        {
            // Uncaches the patch but keeps it for reuse.
            if (_patch != null) _patch.Uncache();
        }
    }


    // -- ボタンピース

    /// <summary>
    /// ボタンピース
    /// </summary>
    [System.Serializable]
    public class Control : Piece
    {
        /// <summary>
        /// ボタン種類
        /// </summary>
        public Type _type;

        /// <summary>
        /// ドラッグ中かどうか
        /// </summary>
        [System.NonSerialized]
        public bool _dragging;

        /// <summary>
        /// ボタン状態
        /// </summary>
        public Frame.State _state = Frame.State.Normal;

        /// <summary>
        /// 値
        /// </summary>
        public float _value;

        /// <summary>
        /// つまみの大きさ
        /// </summary>
        public float _thumb;

        /// <summary>
        /// 接触クリップ
        /// </summary> 
        public Patch.Clip _clip = new Patch.Clip();

        /// <summary>
        /// レイアウトをリセットするかどうか
        /// </summary>
        public Layout _layout;

        /// <summary>
        /// 最後に変換された更新回数
        /// </summary>
        [System.NonSerialized]
        public	int	_updated;

        /// <summary>
        /// 色定義配列
        /// </summary>
        public	Color32[]	_colors = new Color32[]
        {
            (Color32)Color.white, (Color32)Color.white, (Color32)Color.white, (Color32)Color.white,
            (Color32)Color.white, (Color32)Color.white, (Color32)Color.white, (Color32)Color.white,
            (Color32)Color.white, (Color32)Color.white,
        };

        /// <summary>
        /// テキスト色定義配列
        /// </summary>
        public	Color32[]	_textColors = new Color32[]
        {
            (Color32)Color.black, (Color32)Color.black, (Color32)Color.black, (Color32)Color.black,
            (Color32)Color.black, (Color32)Color.black, (Color32)Color.black, (Color32)Color.black,
            (Color32)Color.black, (Color32)Color.black,
        };

        /// <summary>
        /// 最大状態数
        /// </summary>
        public static int FullStateMax = System.Enum.GetValues(typeof(Frame.State)).Length;

        /// <summary>
        /// オーバーレイ以外の配列の最大要素数
        /// </summary>
        public static int StateMax = FullStateMax - 2;

        /// <summary> 空コントロール </summary>
        public static Control _null = new Control();


        /// <summary>
        /// ボタンピース
        /// </summary>
        public Control()
        {}

        /// <summary>
        /// ボタンピース
        /// </summary>
        public Control(Frame frame)
        {
            // Sets only the frame link; controls own no patch.
            _frame = frame;
        }


        // -- タイプ別状態

        // ドラッグ可能な種類かどうか
        public	bool	draggable { get { return _type == Type.Slider || _type == Type.ProgressBar || _type == Type.ScrollBar || _type == Type.Switch; } }

        // ボタン状態から配列添字に格納する値に変換または逆
        public	int	stateIndex
        {
            // Maps each single state to an index 0–9 into _colors and _textColors. Any value not
            // listed, such as a combination of flags, returns −1.
            get
            {
                switch (_state)
                {
                    case Frame.State.Normal: return 0;
                    case Frame.State.Highlighted: return 1;
                    case Frame.State.Selected: return 2;
                    case Frame.State.Disabled: return 3;
                    case Frame.State.Hovered: return 4;
                    case Frame.State.Focused: return 5;
                    case Frame.State.SelectionLocked: return 6;
                    case Frame.State.PartiallySelected: return 7;
                    case Frame.State.PartiallyLocked: return 8;
                    case Frame.State.Hidden: return 9;
                    default: return -1;
                }
            }
            set
            {
                // Stores the flag 1 << value, so an index of 3 stores 8.
                _state = (Frame.State) (1 << value);
            }
        }

        // ○ ボタンを垂直基準にするかどうか
        /// <summary>
        /// ボタンを垂直基準にするかどうか
        /// </summary>
        public bool vertical
        {
            get
            {
                // A control is vertical only when it is taller than it is wide, so a square
                // control counts as horizontal.
                return _width < _height;
            }
        }


        // -- 接触クリッピング
        /// <summary> 値に応じたクリップ範囲を更新する</summary>
        /// <param name="clip">ペアレントクリップ</param>
        public void UpdateClip(float x, float y, Patch.Clip clip)
        {
            // Shrinks the clip along the long axis to the value fraction, keeping it anchored at
            // the low edge. With width 200 and value 0.25, the clip is 50 wide and its center
            // moves left by 75, covering the left quarter. The vertical case lowers y the same
            // way.
            Vector2 clipSize;
            if (!vertical)
            {
                clipSize.x = _width * _value;
                clipSize.y = _height;
                x -= (_width - clipSize.x) / 2;
            }
            else
            {
                clipSize.x = _width;
                clipSize.y = _height * _value;
                y -= (_height - clipSize.y) / 2;
            }

            // A new Clip is made when there is none, or when _clip is the parent clip object
            // itself, so the parent is never modified. Otherwise the existing clip is updated in
            // place from the rectangle and the parent's _rect.
            if (_clip == null || _clip == clip)
                _clip = new Patch.Clip(PatchUI.RectClip(x, y, clipSize, clip._rect));
            else
                _clip.Update(PatchUI.RectClip(x, y, clipSize, clip._rect));
        }


        // -- ボタンの状態色
        /// <summary>
        /// ステート色
        /// </summary>
        public Color32 stateColor
        {
            // Indexed by stateIndex into the ten-entry color table.
            get { return _colors[stateIndex]; }
        }

        /// <summary>
        /// テキスト色
        /// </summary>
        public Color32 stateTextColor
        {
            // Indexed by stateIndex into the ten-entry text color table.
            get { return _textColors[stateIndex]; }
        }

        /// <summary>
        /// ボタン種別
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// 通常ボタン
            /// </summary>
            Button,

            /// <summary>
            /// 独立チェックボタン
            /// </summary>
            CheckBox,

            /// <summary>
            /// スライドボタン
            /// </summary>
            Slider,

            /// <summary>
            /// プログレスバー
            /// </summary>
            ProgressBar,

            /// <summary>
            /// スクロールバー
            /// </summary>
            ScrollBar,

            /// <summary>
            /// ２値スイッチ
            /// </summary>
            Switch
        }

        /// <summary>
        /// レイアウトのオフセットに対する動作
        /// </summary>
        public enum Layout
        {
            /// <summary>
            /// 累積レイアウトを戻さない
            /// </summary>
            Push,

            /// <summary>
            /// 累積レイアウトを一段戻す
            /// </summary>
            Pop,

            /// <summary>
            /// 累積レイアウトを全て戻す
            /// </summary>
            Clear
        }

        /// <summary>
        /// ピースを複製する
        /// </summary>
        /// <param name="frame">フレーム</param>
        /// <returns> 全く同じ色、大きさなどの設定値を持ったピース</returns>
        public override Piece Clone(Frame frame)
        {
            // Gives the clone its own color arrays and a fresh clip, so changing the copy's colors
            // or clip leaves the source untouched.
            Control piece = ((Control) MemberwiseClone());
            piece._colors = (Color32[])_colors.Clone();
            piece._textColors = (Color32[])_textColors.Clone();
            piece._frame = frame;
            piece._clip = new Patch.Clip();
            return piece;
        }

        // ○ ピースの値のコピー
        /// <param name="piece">コピー先</param>
        ///
        /// <summary>
        /// ピースの値のコピー
        /// </summary>
        public override void CopyTo(Piece piece)
        {
            // Copies values into the target's existing color arrays, so Array.CopyTo throws if
            // either target array is shorter. The target's _clip, _layout and frame are left as
            // they were.
            Control control = (Control)piece;
            control._unchanged = false;
            control._width = _width;
            control._height = _height;
            control._pivot = _pivot;
            control._type = _type;
            control._state = _state;
            control._value = _value;
            control._thumb = _thumb;
            _colors.CopyTo(control._colors, 0);
            _textColors.CopyTo(control._textColors, 0);
        }
    }
}

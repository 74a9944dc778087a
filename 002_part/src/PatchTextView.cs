/*
 * A Unity component that lays out one text frame from the first collected PatchBlock between
 * header and footer heights, and can edit that text with the on-screen keyboard. OnEnable binds to
 * the sibling PatchUI and takes its text view slot. BlockContents picks the blocks. UpdateText
 * clones the block's template frames into a group, reflows the text, moves the frames and sets the
 * UI height. The _unchanged flag caches layout: UpdateText does nothing until Invalidate, Reset,
 * OnEnable or a changed keyboard string clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(PatchUI))]
[ExecuteInEditMode]
[AddComponentMenu("Patch/Text View")]
public class PatchTextView : MonoBehaviour
{
        [NonSerialized]
        public PatchUI          _ui;
        [HideInInspector]
        public float            _headerHeight;
        [HideInInspector]
        public float            _footerHeight;
        [NonSerialized]
        public bool             _unchanged;

        public PatchBehaviour.Group _contents;

        [HideInInspector]
        public string           _text = string.Empty;
        [HideInInspector]
        public bool             _input;
        [HideInInspector]
        public bool             _inputDefault;
        [HideInInspector]
        public int              _inputMax;

        [NonSerialized]
        public PatchBlock[]     _blocks = new PatchBlock[0];

        /// <summary>
        /// Static, so every instance shares one keyboard session; StartInput opens a new one only
        /// when none is open.
        /// </summary>
        static TouchScreenKeyboard _keyboard;
        [NonSerialized]
        public bool                _inputting;

        private void OnDestroy()
        {
                // Runs the OnDisable teardown, so cloned frames are dropped and the PatchUI slot
                // is cleared on destroy as well.
                OnDisable();
        }

        private void OnEnable()
        {
                if (_ui == null) {
                        _ui = GetComponent<PatchUI>();
                        if (_ui != null) {
                                // A PatchUI holds one text view. The previous view's cloned frames
                                // are dropped from its block and its _contents is nulled, so its
                                // own Reset will not drop them a second time.
                                if (_ui._textView != null && _ui._textView != this) {
                                        PatchBehaviour.Group gro = _ui._textView._contents;
                                        if (gro != null) {
                                                ((PatchBlock)gro._patcher).DropFrames(gro._frames);
                                                _ui._textView._contents = null;
                                        }
                                        _ui._textView = this;
                                }
                                _ui.AttachUI();
                        }
                }
                // Forces the next UpdateText call to do a full layout.
                _unchanged = false;
        }

        private void OnDisable()
        {
                Reset();
                if (_ui != null) {
                        _ui._textView = null;
                        _ui = null;
                }
        }

        /// <summary>
        /// Returns true only when the block's UI height changed. _unchanged is set before the early
        /// exits, so with no blocks or a non-text first frame, later calls return false until the
        /// view is invalidated.
        /// </summary>
        public bool UpdateText(bool forceUpdate = false)
        {
                bool rescale = false;
                if (_unchanged && !forceUpdate)
                        return rescale;
                _unchanged = true;
                if (_blocks.Length <= 0)
                        return rescale;
                PatchBlock block = _blocks[0];
                block.RemoveDefaultGroup();
                if (block._groups.Count <= 0)
                        _contents = block.AddGroup();
                else
                        _contents = block._groups[0];
                // An empty group gets one clone of each template frame in order, so contents index
                // i matches template index i; the repositioning loop below depends on this.
                if (_contents.size <= 0) {
                        for (int i = 0; i < block._group.Count; i++)
                                block.CloneFrame(block._group[i], _contents._frames);
                        PatchBlock.RecontrolFrames(_contents._frames);
                }
                PatchBehaviour.Frame f = _contents._frames[0];
                if (f._type != PatchBehaviour.Type.Text)
                        return rescale;
                PatchBlock.Text text = (PatchBlock.Text)f._piece;
                text._width = _ui._extent.x;
                // With _inputDefault set and no entered text, the call without a string leaves the
                // block's default text in place; otherwise _text is shown.
                if (!_inputDefault || !string.IsNullOrEmpty(_text))
                        block.InvalidateText(text, _text);
                else
                        block.InvalidateText(text);
                StringPatch.Word word = text._patch._word;
                StringPatch.Line line = text._patch._lines[0];
                word._font        = text._font;
                word._color       = 0;
                word._letterSpace = text._letterSpace;
                line._space       = text._lineSpace;
                line._align       = text._align;
                text._patch._valign = PatchForms.VAlign.Middle;
                foreach (int m in block._fonts) {
                        PatchBehaviour._worker.LoadFont(m);
                }
                // Fonts are loaded first so the reflow can measure glyphs.
                text._patch.Update(text._formed, text._escapes, text._width, 0.0f, text._lineLimit, text._wordWrap, Vector2.one);
                text._unchanged = true;
                if (block._clip._enable)
                        block.RebuildCache();
                float horizon_height = text._patch._extent.y;
                float height = _headerHeight + horizon_height + _footerHeight;
                // Centres the text within the total height. Example: header 10, text 40, footer 20
                // gives height 70 and y = (70 - 40) / 2 - 10 = 5.
                f._position.y = (height - horizon_height) / 2.0f - _headerHeight;
                block.InvalidateFrame(f);
                // Offset for the other frames is half the text height plus the header, 20 + 10 =
                // 30 in the example above; each frame is placed at its template y minus 30.
                horizon_height /= 2.0f;
                horizon_height += _headerHeight;
                for (int i = 1; i < _contents.size && i < block._group.Count; i++) {
                        f = _contents._frames[i];
                        // Frames that have a control are left where they are.
                        if (f._control != null)
                                continue;
                        f._position.y = (block._group[i]._position.y - horizon_height);
                        block.InvalidateFrame(f);
                }
                // The comparison must come before the assignment below, or the result would always
                // be false.
                rescale = block._ui._extent.y != height;
                block._ui._extent.y = height;
                _ui.FireEvent(PatchUI.Handler.OnUpdate, _contents);
                return rescale;
        }

        /// <summary>
        /// lastUsage starts as None, so text blocks with usage None are collected until the first
        /// Contents block. That block clears the list, and from then on only Contents blocks are
        /// added. Blocks with other usages, or without texts, are skipped.
        /// </summary>
        public void BlockContents()
        {
                List<PatchBlock> blocks = new List<PatchBlock>();
                PatchUI.Usage lastUsage = PatchUI.Usage.None;
                foreach (PatchUI ui in _ui._childUIs) {
                        PatchBlock block = ui._patcher as PatchBlock;
                        if (block != null && block._texts.Count > 0) {
                                if (block._ui._usage == lastUsage) {
                                        blocks.Add(block);
                                } else if (block._ui._usage == PatchUI.Usage.Contents) {
                                        lastUsage = PatchUI.Usage.Contents;
                                        blocks.Clear();
                                        blocks.Add(block);
                                }
                        }
                }
                _blocks = blocks.ToArray();
        }

        public void Reset()
        {
                if (_contents != null) {
                        // The frames were cloned into the first block by UpdateText, so they are
                        // dropped there and its cache is rebuilt.
                        _blocks[0].DropFrames(_contents._frames);
                        _blocks[0].RebuildCache();
                        _contents = null;
                }
                _unchanged = false;
        }

        public void Invalidate()
        {
                _unchanged = false;
        }

        public void StartInput()
        {
                if (_input) {
                        if (_keyboard == null)
                                _keyboard = TouchScreenKeyboard.Open(_text);
                        _inputting = true;
                }
        }

        public void StopInput()
        {
                if (_inputting) {
                        if (_keyboard != null) {
                                _keyboard.active = false;
                                _keyboard = null;
                        }
                        _inputting = false;
                }
        }

        /// <summary>
        /// Polls the keyboard every frame while input is active.
        /// </summary>
        private void Update()
        {
                if (!_inputting)
                        return;
                if (_keyboard == null)
                        return;
                string text = _keyboard.text;
                // A positive _inputMax limits the character count. A negative one limits a width
                // in which characters above 0xff count as 2. Example: with -5 and "ab" followed by
                // two wide characters, the widths run 1, 2, 4, 6, so the text is cut to 3
                // characters. Zero means no limit.
                if (_inputMax > 0) {
                        if (text.Length > _inputMax) {
                                text = text.Substring(0, _inputMax);
                                _keyboard.text = text;
                        }
                } else
                if (_inputMax < 0) {
                        int width = 0;
                        for (int i = 0; i < text.Length; i++) {
                                width += (text[i] > 0xff) ? 2 : 1;
                                if (width > -_inputMax) {
                                        text = text.Substring(0, i);
                                        _keyboard.text = text;
                                        break;
                                }
                        }
                }
                // Only a changed string clears _unchanged and so triggers a new layout.
                _unchanged	&= (_text == text);
                _text		 = text;
                // When the keyboard closes, input ends, OnChange fires and the shared keyboard is
                // released so a later StartInput can open a new one.
                if (!_keyboard.active) {
                        _inputting = false;
                        _ui.FireEvent(PatchUI.Handler.OnChange, _contents);
                        _keyboard = null;
                }
        }
}

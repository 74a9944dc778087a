/*
 * Shows a grid of cells larger than its view by keeping only the visible rows and columns, each as
 * groups inside the cell blocks, and it reuses cells that scroll out of view. BlockCells picks the
 * template blocks. UpdateTable works out the visible ranges from the scroll position, recycles
 * cells that left the range into newly exposed positions, and fills each cell's groups through
 * CloneGroups by copying the block's base frames. It then positions them and fires OnUpdate so
 * each cell's content can be set. Plain child transforms of a block are copied into a per-cell
 * virtual container.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/**
	Patch table view

	* Vertical and horizontal scrollable
	* Content deleted when not used
	* Supports only two depth
*/

[ExecuteInEditMode]
[RequireComponent(typeof(PatchUI))]
[AddComponentMenu("Patch/Table View")]
public class PatchTableView : MonoBehaviour
{
	// variables
	[NonSerialized] public PatchUI _ui;
	/// <summary>
	/// Layout in pixels: content height is header + footer + rowHeight * rowCount, and width is
	/// colWidth * colCount.
	/// </summary>
	[HideInInspector] public float _headerHeight;
	[HideInInspector] public float _footerHeight;
	[HideInInspector] public float _rowHeight;
	[HideInInspector] public float _colWidth;
	[HideInInspector] public int _rowCount;
	[HideInInspector] public int _colCount;
	/// <summary>
	/// Template blocks; each cell holds one group per block, at the same index.
	/// </summary>
	[NonSerialized] public PatchBlock[] _blocks = new PatchBlock[0];
	/// <summary>
	/// Set after UpdateTable places the cells; any Invalidate clears it so the next pass cannot be
	/// skipped.
	/// </summary>
	[NonSerialized] public bool _unchanged;
	/// <summary>
	/// Live cells keyed by row | (col &lt;&lt; 16), so row 3, col 2 gives 131075; keys stay
	/// distinct only while the row fits in 16 bits.
	/// </summary>
	public Dictionary<int, Cell> _cells = new Dictionary<int, Cell>();
	/// <summary>
	/// Ranges from the last pass; from -1 with count 0 means nothing is shown yet.
	/// </summary>
	private Range _visibleRows = new Range(-1, 0);
	private Range _visibleCols = new Range(-1, 0);
	/// <summary>
	/// Per-cell containers for copied child objects, tracked so that orphaned ones can be found and
	/// destroyed.
	/// </summary>
	public List<Transform> _virtuals;
	// The visible run of rows or columns; nested, so it is found before System.Range.
	public struct Range { public int from, count; public Range(int from, int count) { this.from = from; this.count = count; } }



	private void OnDestroy()
	{
		OnDisable();
	}


	private void OnEnable()
	{
		// build component | from 'Refresh'
		if (_ui == null) {
			_ui = gameObject.GetComponent<PatchUI>();
			if (_ui != null) {
				// Another table view already attached to this PatchUI is replaced, and this one's
				// cell groups are released first.
				if (_ui._tableView != null && _ui._tableView != this) {
					Reset();
					_ui._tableView = this;
				}
				_ui.AttachUI();
			}
		}

		// remove no-cell virtuals
		for (int i = 0; i < _virtuals.Count; ) {
			var trans = _virtuals[i];
			if (trans == null) {
				_virtuals.RemoveAt(i);
				continue;
			}
			if (CellWithVirtual(trans) != null) {
				i++;
				continue;
			}
			_virtuals.RemoveAt(i);
			if (Application.isPlaying)
				Destroy(trans.gameObject);
			else
				DestroyImmediate(trans.gameObject);
		}

		_unchanged = false;
	}


	private void OnDisable()
	{
		// Blocks rebuild their cache before Reset removes the cell groups from them.
		foreach (var block in _blocks) {
			block.RebuildCache();
		}
		Reset();

		// remove variables | from 'Refresh'
		if (_ui != null) {
			_ui._tableView = null;
			_ui = null;
		}
	}



/* Methods */
	// update
	public bool UpdateTable(ref Vector2 scroll, bool forceUpdate = false) {
		bool updated = false;

		// With no child UIs the ranges are reset, so a later pass rebuilds every cell.
		if (_ui._childUIs.Count <= 0) {
			_visibleRows.from = -1;
			_visibleRows.count = 0;
			_visibleCols.from = -1;
			_visibleCols.count = 0;
			return updated;
		}

		Range visibleRows, visibleCols;
		float extentY = _headerHeight + _footerHeight + _rowHeight * _rowCount;
		float extentX = _colWidth * _colCount;
		if (_blocks.Length > 0) {
			var size = _blocks[0]._ui._extent;
			// When the content size changes, scroll is rescaled to keep the same pixel offset.
			// View 100, old height 300, new height 500 and scroll 0.5 give 0.5 * 200 / 400 = 0.25,
			// which is 100 px down in both cases; content that fits resets to 0.
			if (size.y != extentY || size.x != extentX) {
				if (extentY > _ui._extent.y) {
					scroll.y = Mathf.Clamp01(scroll.y * (size.y - _ui._extent.y) / (extentY - _ui._extent.y));
				}
				else {
					scroll.y = 0;
				}
				if (extentX > _ui._extent.x) {
					scroll.x = Mathf.Clamp01(scroll.x * (size.x - _ui._extent.x) / (extentX - _ui._extent.x));
				}
				else {
					scroll.x = 0;
				}
				updated = true;
			}
		}

		// calculate visible indexes
		visibleRows.from = Mathf.Max((int)(((extentY - _ui._extent.y) * scroll.y - _headerHeight) / _rowHeight), 0);
		visibleRows.count = Mathf.Min((int)(_ui._extent.y / _rowHeight + 0.999f) + 1, _rowCount - visibleRows.from);
		visibleCols.from = Mathf.Max((int)((extentX - _ui._extent.x) * scroll.x / _colWidth), 0);
		visibleCols.count = Mathf.Min((int)(_ui._extent.x / _colWidth + 0.999f) + 1, _colCount - visibleCols.from);
		// Range equality compares from and count by value.
		if (_unchanged && !forceUpdate && _visibleRows.Equals(visibleRows) && _visibleCols.Equals(visibleCols)) return updated;

		// update position & size
		float y = (extentY - _rowHeight) / 2 - _headerHeight;
		float x = (_colWidth - extentX) / 2;
		if (visibleRows.from > 0)
			y -= _rowHeight * visibleRows.from;
		if (visibleCols.from > 0)
			x += _colWidth * visibleCols.from;

		// release unused cells
		var pendingCells = new List<Cell>();
		// Cells of the previous ranges that fall outside the new ones leave the dictionary and
		// wait in pendingCells for reuse.
		for (int col = _visibleCols.from; col < _visibleCols.from + _visibleCols.count; col++) {
			for (int row = _visibleRows.from; row < _visibleRows.from + _visibleRows.count; row++) {
				if (col >= visibleCols.from && col < visibleCols.from + visibleCols.count &&
						row >= visibleRows.from && row < visibleRows.from + visibleRows.count)
					continue;
				int key = row | (col << 16);
				Cell cell;
				if (_cells.TryGetValue(key, out cell)) {
					_cells.Remove(key);
					pendingCells.Add(cell);
				}
			}
		}

		// assign new size
		for (int i = 0; i < _blocks.Length; i++) {
			_blocks[i]._ui._extent.Set(extentX, extentY);
			_blocks[i].RemoveDefaultGroup();
		}

		// clone cells or fill pending cells
		for (int col = visibleCols.from; col < visibleCols.from + visibleCols.count; col++) {
			float lastY = y;
			for (int row = visibleRows.from; row < visibleRows.from + visibleRows.count; row++) {
				Cell cell;
				int key = row | (col << 16);
				PatchBehaviour.Group[] grps;
				if (!_cells.TryGetValue(key, out cell)) {
					// A recycled cell takes the new key and position but keeps its groups, so
					// their frames are reused.
					if (pendingCells.Count > 0) {
						cell = pendingCells[0];
						cell._row = row;
						cell._col = col;
						_cells[key] = cell;
						Array.Resize(ref cell._groups, _blocks.Length);
						grps = cell._groups;
						CloneGroups(grps, cell);
						pendingCells.RemoveAt(0);
					}
					else {
						cell = new Cell(row, col);
						_cells[key] = cell;
						grps = new PatchBehaviour.Group[_blocks.Length];
						cell._groups = grps;
						CloneGroups(grps, cell);
					}
					// OnUpdate fires for every cell that is new to a position, so its content can
					// be filled in.
					_ui.FireEvent(PatchUI.Handler.OnUpdate, cell);
				}
				else {
					Array.Resize(ref cell._groups, _blocks.Length);
					grps = cell._groups;
					// An existing cell updates only when its groups were rebuilt or it was
					// invalidated.
					if (CloneGroups(grps, cell) || !cell._unchanged) {
						_ui.FireEvent(PatchUI.Handler.OnUpdate, cell);
					}
				}

				cell._unchanged = true;
				for (int i = 0; i < grps.Length; i++) {
					var frame = grps[i]._frame;
					// A frame stays unchanged only if its position did not move, and each block's
					// flag collects this over all its frames.
					frame._unchanged &= (frame._position.y == lastY) & (frame._position.x == x);
					frame._position.y = lastY;
					frame._position.x = x;
					if (cell._virtual != null) {
						// trigger child's 'OnTransformChange'
						cell._virtual.localPosition = frame._position;
					}
					_blocks[i]._unchanged &= frame._unchanged;
				}
				lastY -= _rowHeight;
			}
			x += _colWidth;
		}

		// delete the rest pending cells
		if (pendingCells.Count > 0) {
			// Pending cells left over had no new position, so their groups leave the blocks and
			// their containers are destroyed.
			do {
				Cell cell = pendingCells[0];
				for (int i = 0; i < cell._groups.Length; i++) {
					_blocks[i].RemoveGroup(cell._groups[i]);
				}
				if (cell._virtual != null) {
					_virtuals.Remove(cell._virtual);
					if (Application.isPlaying)
						Destroy(cell._virtual.gameObject);
					else
						DestroyImmediate(cell._virtual.gameObject);
				}
				pendingCells.RemoveAt(0);
			} while (pendingCells.Count > 0);
		}

		_visibleRows = visibleRows;
		_visibleCols = visibleCols;
		_unchanged = true;

		return updated;
	}

	bool CloneGroups(PatchBehaviour.Group[] groups, Cell cell)
	{
		bool forceUpdate = false;

		for (int i = 0; i < groups.Length; i++) {
			var grp = groups[i];
			var block = _blocks[i];
			// A missing group is added to the block, and an empty one is filled with copies of the
			// block's base frames; either case tells the caller to fire OnUpdate.
			if (grp == null) {
				grp = block.AddGroup();
				groups[i] = grp;
			}

			// fill group frames
			if (grp.size <= 0) {
				for (int j = 0; j < block._group.Count; j++) {
					block.CloneFrame(block._group[j], grp._frames);
				}
				PatchBlock.RecontrolFrames(grp._frames);
				forceUpdate = true;
			}

			var blockRect = block.transform;

			// clone virtual children
			var virtuals = new List<Transform>();
			// Template children are those that are not child UIs, not "Patch Renderer" objects and
			// not virtual containers.
			foreach (Transform blockChild in blockRect) {
				// !! conflict with 'PatchScrollView.UpdateScroll'
				if (block._ui._childUIs.Find(ui => ui.transform == blockChild) != null) continue;
				if (blockChild.name.StartsWith("Patch Renderer")) continue;
				if (_virtuals.Contains(blockChild)) continue;
				virtuals.Add(blockChild);
			}
			if (virtuals.Count > 0) {
				// The container name carries the block name plus the cell's row and column; an
				// existing container is renamed because a recycled cell changes position.
				string newName = block.gameObject.name + "(Virtual," + cell._row + ',' + cell._col + ')';
				Transform vRect;
				if (cell._virtual == null) {
					vRect = new GameObject(newName).transform;
					cell._virtual = vRect;
				}
				else {
					vRect = cell._virtual;
					vRect.gameObject.name = newName;
				}
				vRect.parent = blockRect;
				if (_virtuals.IndexOf(vRect) < 0) {
					_virtuals.Add(vRect);
				}
				// Templates are copied only into an empty container. Each template is switched on
				// for the copy, so the copy starts active, and then switched off again so the
				// template stays hidden.
				if (vRect.childCount <= 0) {
					foreach (var vChild in virtuals) {
						var vObj = vChild.gameObject;
						PatchObjectExtension.SetActive(vObj, true);
						((GameObject)Instantiate(vObj)).transform.parent = vRect;
						PatchObjectExtension.SetActive(vObj, false);
						forceUpdate = true;
					}
				}
			}
		}

		return forceUpdate;
	}
	Cell CellWithVirtual(Transform v)
	{
		// Linear search over all cells.
		foreach (Cell cell in _cells.Values) {
			if (cell._virtual == v)
				return cell;
		}
		return null;
	}

	// see the 'Refresh' of 'PatchBlock'
	public void BlockCells()
	{
		var viewBlocks = new List<PatchBlock>();

		var usage = PatchUI.Usage.None;
		// Checks only direct child UIs; blocks with Cell usage take priority over unmarked ones.
		foreach(var childUI in _ui._childUIs) {
			var block = childUI._patcher as PatchBlock;
			if (block != null) {
				if (block._ui._usage == usage) {
					viewBlocks.Add(block);
				}
				else if (block._ui._usage == PatchUI.Usage.Cell) {
					usage = PatchUI.Usage.Cell;
					viewBlocks.Clear();
					viewBlocks.Add(block);
				}
			}
		}

		_blocks = viewBlocks.ToArray();
	}

	// release cells
	public void Reset()
	{
		// Each cell keeps its key but loses its groups, so the next UpdateTable after BlockCells
		// rebuilds them.
		foreach (var cell in _cells.Values) {
			for (int i = 0; i < cell._groups.Length; i++) {
				_blocks[i].RemoveGroup(cell._groups[i]);
			}
			Array.Resize(ref cell._groups, 0);
			cell._unchanged = false;
		}
		Array.Resize(ref _blocks, 0);
		_unchanged = false;
	}

	// invalidate one changed cell
	public void Invalidate(int row, int col)
	{
		// Clearing the view flag as well keeps UpdateTable from skipping the pass.
		_unchanged = false;
		Cell cell;
		if (_cells.TryGetValue(row | (col << 16), out cell)) {
			cell._unchanged = false;
		}
	}

	// invalidate every changed objects
	public void Invalidate()
	{
		_unchanged = false;
		foreach (var cell in _cells.Values) {
			cell._unchanged = false;
		}
	}

/* Inclusions */
	public class Cell
	{
		public int _row;
		public int _col;
		public bool _unchanged;
		/// <summary>
		/// _groups[i] is the cell's group in block i, and _virtual is its container of copied
		/// children, if any.
		/// </summary>
		public PatchBehaviour.Group[] _groups;
		public Transform _virtual;

		public Cell(int row, int col)
		{
			_row = row;
			_col = col;
		}
	}
}

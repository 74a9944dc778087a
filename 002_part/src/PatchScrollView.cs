/*
 * Scrolls the child content of its PatchUI by a normalized position _scroll, 0 to 1 on each axis,
 * and drives a scrollbar built from the first scroll block. BlockScrollBars collects blocks that
 * own a scrollbar control and wires their clicks to UpDownScroll. UpdateScroll moves the content
 * and refreshes the scrollbar frames, and it returns early while _unchanged is set. A drag runs
 * StartScroll, then DragScroll on each move, then StopScroll on release; StopScroll averages the
 * recent deltas kept in a 16-slot ring buffer and turns that speed into a deceleration transition.
 * Deceleration and bouncing share the PatchUI transition, and both end in BounceScroll when the
 * position lies outside 0 to 1.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using System.Collections.Generic;

/**
	Patch scroll view

	* Scroll tile
	* Is a background view that scroll around
*/

[RequireComponent(typeof(PatchUI))]
[AddComponentMenu("Patch/Scroll View")]
[ExecuteInEditMode]
public class PatchScrollView : MonoBehaviour
{
	// variables
	[System.NonSerialized] public PatchUI _ui;
	/// <summary>
	/// When false, DragScroll leaves scroll.x at zero.
	/// </summary>
	[HideInInspector] public bool _allowHorizontalScroll;
	[HideInInspector] public bool _allowScaling;
	/// <summary>
	/// Normalized scroll position; a drag may push it past 0 or 1 as rubber-band overshoot until a
	/// bounce pulls it back.
	/// </summary>
	[HideInInspector] public Vector2 _scroll = Vector2.zero;
	[NonSerialized] public Vector2 _offset = Vector2.zero;
	[NonSerialized] public PatchBlock[] _blocks = new PatchBlock[0];
	/// <summary>
	/// Set by UpdateScroll after a pass and cleared by any change to _scroll or the layout, so
	/// UpdateScroll does nothing while nothing moved.
	/// </summary>
	[NonSerialized] public bool _unchanged;
	/// <summary>
	/// Group in the first scroll block that holds this view's copies of the block's base frames and
	/// draws the scrollbar.
	/// </summary>
	public PatchBehaviour.Group _scrollBars;
	private const string DeceleratingTransition = "Patch Deceleration";
	private const string BouncingTransition = "Patch Bouncing";
	/// <summary>
	/// The first two Button controls found in the scrollbar group become _up and then _down;
	/// BlockScrollBars clears both so they are found again.
	/// </summary>
	private PatchBlock.Control _up;
	private PatchBlock.Control _down;
	/// <summary>
	/// Unclamped drag position: deltas accumulate here while _scroll holds the clamped, damped
	/// value shown on screen.
	/// </summary>
	private Vector2 _fullScroll;
	/// <summary>
	/// Next write slot of the ring buffer, wrapped with SCROLL_MASK.
	/// </summary>
	private int _scrollCount;
	private Vector3 _scrollDelta = Vector3.zero;
	/// <summary>
	/// Ring buffer of recent drag deltas; a time of zero marks an empty slot.
	/// </summary>
	private Vector3[] _scrollDeltas = new Vector3[16];
	private float[] _scrollTimes = new float[16];	//< Scroll time in seconds


/// Lifecycle
	private void OnDestroy()
	{
		// Reuses the OnDisable cleanup; removing a click handler that was never added has no
		// effect.
		OnDisable();
	}


	private void OnEnable()
	{
		// build component | from 'Refresh'
		if (_ui == null) {
			_ui = gameObject.GetComponent<PatchUI>();
			if (_ui != null) {
				_ui._scrollView = this;
				_ui.AttachUI();
			}
		}

		// Forces the next UpdateScroll to lay the content out again.
		_unchanged = false;
	}


	private void OnDisable()
	{
		// remove variables | from 'Refresh'
		if (_ui != null) {
			_ui._scrollView = null;
			_ui = null;
		}

		// remove event handlers | from 'BlockScrollBars'
		foreach (PatchBlock child in _blocks) {
			// Undoes the subscriptions made in BlockScrollBars.
			if (child._ui != null)
				child._ui._handlers[(int)PatchUI.Handler.OnClick] -= UpDownScroll;
		}
	}



/// Methods
	// update
	public bool UpdateScroll()
	{
		bool updated = false;
		if (_unchanged) return updated;

		// Thumb basis when no child is taller than the view: the full view height.
		float scrollbarHeight = _ui._extent.y;
		// Topmost children, scrollbar children and the scroll blocks themselves stay in place;
		// every other child is moved.
		foreach (PatchUI childUI in _ui._childUIs) {
			// !! conflict with 'PatchTableView.UpdateTable'
			if (childUI._usage == PatchUI.Usage.Topmost	||
				childUI._usage == PatchUI.Usage.ScrollBar ||
				Array.Find(_blocks, b => b._ui == childUI) != null)
				continue;
			var rect = childUI.transform;
			var old = rect.localPosition;
			// The offset spreads the excess size across the scroll range. With a child 300 tall in
			// a view 100 tall the excess is 200, so scroll.y 0 gives y -100 and scroll.y 1 gives
			// +100, aligning first the top and then the bottom edge. On x the direction is
			// reversed, and 0 aligns the left edge.
			var newPosition = new Vector3((childUI._extent.x - _ui._extent.x) * (0.5f - _scroll.x), (childUI._extent.y - _ui._extent.y) * (_scroll.y - 0.5f), old.z);
			if (old != newPosition) {
				rect.localPosition = newPosition;
				updated = true;
			}
			if (_ui._extent.y < childUI._extent.y) {
				// Thumb length matches the visible fraction, for example 100 / 300 * 100 ≈ 33.3;
				// when several children are taller, the last one sets it.
				scrollbarHeight = _ui._extent.y / childUI._extent.y * _ui._extent.y;
			}
			childUI.InvalidateBounds();
		}

		if (_blocks.Length > 0) {
			var block = _blocks[0];
			block.RemoveDefaultGroup();

			// Reuses the block's first group as the scrollbar group and creates one only when the
			// block has none.
			if (block._groups.Count <= 0) {
				_scrollBars = block.AddGroup();
			}
			else {
				_scrollBars = block._groups[0];
			}

			// fill scrollbars
			if (_scrollBars.size <= 0) {
				for (int i = 0; i < block._group.Count; i++) {
					block.CloneFrame(block._group[i], _scrollBars._frames);
				}
				PatchBlock.RecontrolFrames(_scrollBars._frames);
			}

			// update scrollbars
			for (int i = 0; i < _scrollBars._frames.Count; i++) {
				var frame = _scrollBars._frames[i];
				if (frame._type == PatchBehaviour.Type.Control) {
					var control = (PatchBlock.Control)frame._piece;
					switch (control._type) {
						case PatchBlock.Control.Type.ScrollBar:
							// The scrollbar value follows scroll.y directly, and the thumb gets
							// half of the computed height.
							control._value = _scroll.y;
							control._thumb = scrollbarHeight / 2f;
							block.InvalidateControl(control);
							break;
						case PatchBlock.Control.Type.Button:
							if (_up == null) _up = control;
							else if (_down == null) _down = control;
							break;
					}
				}
				else if (frame._type == PatchBehaviour.Type.Sprite3 &&
						frame._control != null &&
						((PatchBlock.Control)frame._control)._type == PatchBlock.Control.Type.ScrollBar &&
						frame._states != 0 && (frame._states & PatchBehaviour.Frame.State.Overlay) != PatchBehaviour.Frame.State.Overlay) {
					// Sprite3 frames tied to the scrollbar that have some state bit set, but not
					// Overlay, are stretched to the thumb height. Their position comes from the
					// base frame at the same index, so this relies on the group keeping the base
					// frames' order.
					var sprite3 = (PatchBlock.Sprite3)frame._piece;
					sprite3._height = scrollbarHeight;
					frame._position = block._group[i]._position;
				}
			}
		}

		_unchanged = true;
		return updated;
	}

	// see the 'Refresh' of 'PatchBlock'
	public void BlockScrollBars()
	{
		var viewBlocks = new List<PatchBlock>();

		// Breadth-first walk: the list grows while it is scanned, and only direct children append
		// their own children, so the search covers two levels.
		var children = new List<PatchUI>(_ui._childUIs);
		var usage = PatchUI.Usage.None;
		for (int i = 0; i < children.Count; i++) {
			PatchUI childUI = children[i];
			var block = childUI._patcher as PatchBlock;
			if (block != null && block._controls.Count > 0) {
				// assume block having scrollbar is scrolling around
				if (block._controls.Find(c => c._type == PatchBlock.Control.Type.ScrollBar) != null) {
					// Blocks with ScrollBar usage win. The first one found discards the unmarked
					// blocks collected so far, and after that only ScrollBar-usage blocks are
					// added.
					if (block._ui._usage == usage) {
						viewBlocks.Add(block);
					}
					else if (block._ui._usage == PatchUI.Usage.ScrollBar) {
						usage = PatchUI.Usage.ScrollBar;
						viewBlocks.Clear();
						viewBlocks.Add(block);
					}
				}
			}

			// search just one depth
			if (childUI._parentUI == _ui) {
				children.AddRange(childUI._childUIs);
			}
		}

		// remove prev event handlers
		foreach (PatchBlock child in _blocks) {
			if (child._ui != null)
				child._ui._handlers[(int)PatchUI.Handler.OnClick] -= UpDownScroll;
		}

		// _up and _down point at controls of the old blocks, so they are cleared and picked again
		// by the next UpdateScroll.
		_blocks = viewBlocks.ToArray();
		_up = null;
		_down = null;

		// add scroll event handlers
		foreach (PatchBlock child in _blocks) {
			if (child._ui != null)
				child._ui._handlers[(int)PatchUI.Handler.OnClick] += UpDownScroll;
		}
	}

	// remove scrollbars
	public void Reset()
	{
		if (_scrollBars != null) {
			if (_blocks.Length > 0) {
				// Removing the frames and rebuilding the cache lets the next UpdateScroll clone a
				// fresh scrollbar group.
				_blocks[0].DropFrames(_scrollBars._frames);
				_blocks[0].RebuildCache();
			}
			_scrollBars = null;
		}
		_unchanged = false;
	}

	// invalidate every changed objects
	public void Invalidate()
	{
		_unchanged = false;
	}

	// invalidate one changed objects
	public void Invalidate(float scroll)
	{
		// Only a real change clears the dirty flag, so repeating the same value triggers no
		// relayout.
		if (_scroll.y != scroll) {
			_scroll.y = scroll;
			_unchanged = false;
		}
	}



/// Event Handler
	// scroll one cell size
	public void UpDownScroll(PatchUI.EventArgs e)
	{
		var args = (PatchUI.ControlArgs)e;
		if (args._control == _up) {
			// Each click moves a tenth of the range, clamped to 0..1, so ten clicks cross from one
			// end to the other.
			Invalidate(Mathf.Max(_scroll.y - 0.1f, 0f));
		}
		else if (args._control == _down) {
			Invalidate(Mathf.Min(_scroll.y + 0.1f, 1f));
		}
	}



/// Drag & Drop Events
	// record scroll position when drag starts
	public void StartScroll()
	{
		// Drag accumulation starts from the current position.
		_fullScroll = _scroll;
	}


	// track scroll position
	const int SCROLL_MASK = 0xf;
	public bool DragScroll(Vector2 newPos, Vector2 oldPos)
	{
		bool stopping = false;

		// Converts the pointer movement into a content-space delta at the depth of the first
		// bound.
		_scrollDelta = _ui.CameraDelta(newPos, oldPos, _ui._bounds[0]._depths.x);

		// stop previous transition
		PatchTransition transition = _ui._transition;
		// A new drag interrupts a running deceleration or bounce, and _transition = -1 keeps it
		// from continuing.
		if (transition != null && !transition.ended) {
			if (transition.id == DeceleratingTransition) {
				transition.End(DeceleratingTransition);
				transition._transition = -1;
			}
			else if (transition.id == BouncingTransition) {
				transition.End(BouncingTransition);
				transition._transition = -1;
				// force begin after
				_scroll.Set(Mathf.Clamp01(_scroll.x), Mathf.Clamp01(_scroll.y));
				_fullScroll = _scroll;
			}
		}

		// An empty previous slot together with no movement marks a fresh drag, so _fullScroll
		// picks up any change made to _scroll since the last drag.
		if (_scrollTimes[(_scrollCount - 1) & SCROLL_MASK] == 0 && _scrollDelta.x == 0 && _scrollDelta.y == 0) {
			_fullScroll = _scroll;
		}

		// Stores the sample and advances the slot. With SCROLL_MASK 0xf, slot 15 wraps to 0 and
		// the oldest samples are overwritten.
		_scrollDeltas[_scrollCount] = _scrollDelta;
		_scrollTimes[_scrollCount] = PatchUI._mouseTime;
		_scrollCount = (_scrollCount + 1) & SCROLL_MASK;

		if (_ui._childUIs.Count > 0) {
			// The first child's size stands for the scrollable content.
			DragScroll(_ui._childUIs[0]._extent, false, ref stopping);
		}

		return stopping;
	}


	// update moved position
	private void DragScroll(Vector2 childExtent, bool decelerating, ref bool stopping)
	{
		// An axis that cannot scroll stays at zero in the new position.
		var scroll = Vector2.zero;

		// x-axis
		if (_allowHorizontalScroll && childExtent.x > _ui._extent.x) {
			float width = childExtent.x - _ui._extent.x;
			// Converts the pixel delta into a fraction of the scrollable excess.
			_fullScroll.x -= _scrollDelta.x / width;
			stopping |= _fullScroll.x < 0 || _fullScroll.x > 1;
			// Overshoot is capped at one view width beyond either end and then quartered while
			// dragging. With excess 400 and view 200 the cap is -0.5..1.5, and a raw -0.4 shows as
			// -0.1.
			scroll.x = Mathf.Clamp(_fullScroll.x, -_ui._extent.x / width, 1f + _ui._extent.x / width);
			if (!decelerating) {
				if (scroll.x < 0)
					scroll.x /= 4;
				else if (scroll.x > 1)
					scroll.x = (scroll.x - 1) / 4 + 1;
			}
		}

		// y-axis
		if (childExtent.y > _ui._extent.y) {
			float height = childExtent.y - _ui._extent.y;
			_fullScroll.y -= _scrollDelta.y / height;
			stopping |= _fullScroll.y < 0 || _fullScroll.y > 1;
			// Follows the same rubber-band rules as the horizontal axis.
			scroll.y = Mathf.Clamp(_fullScroll.y, -_ui._extent.y / height, 1f + _ui._extent.y / height);
			if (!decelerating) {
				if (scroll.y < 0)
					scroll.y /= 4;
				else if (scroll.y > 1)
					scroll.y = (scroll.y - 1) / 4 + 1;
			}
		}

		if (_scroll != scroll) {
			_scroll = scroll;
			_unchanged = false;
		}
	}


	// bounce scroll position
	public bool StopScroll(Vector2 newPos, Vector2 oldPos)
	{
		// scroll is on extra scroll - begin bouncing
		if (_scroll.x < 0 || _scroll.x > 1 || _scroll.y < 0 || _scroll.y > 1) {
			// Overshoot at release ignores speed: the history is emptied and the content springs
			// back.
			_scrollCount = 0;
			Array.Clear(_scrollTimes, 0, _scrollTimes.Length);
			BounceScroll();
			return false;
		}

		// calculates average
		Vector3 scrollDelta = Vector3.zero;
		float scrollDuration = 0f;
		int scrollCount = 0;
		// Walks back from the newest sample over at most 15 slots. It stops at an empty slot, at a
		// gap of more than 0.05 s from the previous sample, or at a sample older than 0.25 s, so
		// only the final continuous movement counts.
		for (int i = (_scrollCount - 1) & SCROLL_MASK; i != _scrollCount; i = (i - 1) & SCROLL_MASK) {
			if (_scrollTimes[i] == 0) break;
			var duration = PatchUI._mouseTime - _scrollTimes[i];
			if (scrollDuration > 0 && duration - scrollDuration > 0.05f ||
					duration > 0.25f) {
				break;
			}
			scrollDelta += _scrollDeltas[i];
			// Ends as the age of the oldest sample included.
			scrollDuration = duration;
			scrollCount++;
		}

		// clear variables
		_scrollCount = 0;
		// An emptied history also lets the next DragScroll recognize a fresh drag.
		Array.Clear(_scrollTimes, 0, _scrollTimes.Length);

		// set transition certain delta vector
		if (scrollCount <= 0) return true;
		if (scrollDuration <= 0f) return true;
		if (_ui._childUIs.Count <= 0) return true;
		var transition = _ui.transition;
		var point = new Vector3(_scroll.x, _scroll.y, 0);
		var childExtent = _ui._childUIs[0]._extent;
		if (_allowHorizontalScroll) {
			// A total movement of 2 or less leaves that axis where it is.
			if (scrollDelta.x > 2f || scrollDelta.x < -2f) {
				if (childExtent.x > _ui._extent.x) {
					point.x = _scroll.x - scrollDelta.x / scrollDuration / (childExtent.x - _ui._extent.x) / 2;
				}
			}
		}
		if (scrollDelta.y > 2f || scrollDelta.y < -2f) {
			if (childExtent.y > _ui._extent.y) {
				// The target lies speed / excess / 2 away. For example, 60 px over 0.1 s is 600
				// px/s, and with excess 300 the target is 1.0 below the current scroll.y, so the
				// slide may run into overshoot and bounce later.
				point.y = _scroll.y - scrollDelta.y / scrollDuration / (childExtent.y - _ui._extent.y) / 2;
			}
		}
		transition.Begin(DeceleratingTransition, PatchTransition.Type.Custom, point, 1f, 2.5f, 0f);
		// The handler arguments are in the opposite order to BounceScroll; the pair switches the
		// transit callback between the two phases.
		_ui.ResetHandler(PatchUI.Handler.OnTransit, TransitBouncing, TransitDeceleration);

		return transition.Ended(DeceleratingTransition);
	}

	// decelerating
	private void TransitDeceleration(PatchUI.EventArgs e)
	{
		if (_ui._childUIs.Count <= 0) return;

		var args = (PatchUI.TransitArgs)e;
		var transition = args._transition;
		var timeline = transition.timelines[0];
		var childExtent = _ui._childUIs[0]._extent - _ui._extent;
		// Cancels the slide when the target moves along an axis whose content is no larger than
		// the view.
		if (timeline.segmentValue[1].x != 0 && childExtent.x <= 0f ||
			timeline.segmentValue[1].y != 0 && childExtent.y <= 0f) {
			transition._transition = -1;
			return;
		}

		float oldX = _scroll.x, oldY = _scroll.y;
		float newX, newY;
		if (transition._lastRatio > 0) {
			// Recovers the start value from scroll = start + (target - start) * lastRatio, then
			// applies the new ratio. For example, target 0, lastRatio 0.5 and scroll 0.4 give
			// start 0.8, and ratio 0.75 then gives 0.2.
			newX = (oldX - timeline.segmentValue[1].x * transition._lastRatio) / (1 - transition._lastRatio);
			newY = (oldY - timeline.segmentValue[1].y * transition._lastRatio) / (1 - transition._lastRatio);
		}
		else {
			newX = oldX;
			newY = oldY;
		}

		_scroll.x = newX + (timeline.segmentValue[1].x - newX) * transition._ratio;
		_scroll.y = newY + (timeline.segmentValue[1].y - newY) * transition._ratio;
		_unchanged = false;

		// oldX and oldY are reused as this frame's speed in pixels per second.
		oldX = Math.Abs((_scroll.x - oldX) * childExtent.x / Time.deltaTime);
		oldY = Math.Abs((_scroll.y - oldY) * childExtent.y / Time.deltaTime);
		// The edge is a quarter view beyond either end, in normalized units.
		float edgeX = childExtent.x > 0f ? _ui._extent.x / 4f / childExtent.x : 0f;
		float edgeY = childExtent.y > 0f ? _ui._extent.y / 4f / childExtent.y : 0f;

		// The slide ends past that edge, below 2 px/s on both axes, or at the end of the timeline;
		// if it ends outside 0..1, a bounce starts.
		if (_scroll.x < -edgeX || _scroll.x > 1f + edgeX ||
			_scroll.y < -edgeY || _scroll.y > 1f + edgeY ||
			(oldX < 2f && oldY < 2f) || transition._ratio >= 1f) {
			transition.End(DeceleratingTransition);
			transition._transition = -1;
			if (_scroll.x < 0 || _scroll.x > 1 || _scroll.y < 0 || _scroll.y > 1) {
				BounceScroll();
				if (transition.changed)
					transition.UpdateTransition(-1);
			}
		}
		else if (_scroll.x < 0 || _scroll.x > 1 || _scroll.y < 0 || _scroll.y > 1) {
			// Inside the overshoot zone, a speed below 256 px/s on both axes ends the slide early
			// and bounces back.
			if (oldX < 256f && oldY < 256f) {
				transition.End(DeceleratingTransition);
				BounceScroll();
				if (transition.changed)
					transition.UpdateTransition(-1);
			}
		}
	}


	// bounce outside content
	private void BounceScroll()
	{
		var transition = _ui.transition;
		// Springs back to the nearest point of 0..1 on each axis.
		transition.Begin(BouncingTransition, PatchTransition.Type.Custom, new Vector3(Mathf.Clamp01(_scroll.x), Mathf.Clamp01(_scroll.y), 0), 0.25f, 4f, 0f);
		_ui.ResetHandler(PatchUI.Handler.OnTransit, TransitDeceleration, TransitBouncing);
	}

	// bouncing
	private void TransitBouncing(PatchUI.EventArgs e)
	{
		if (_ui._childUIs.Count <= 0) return;

		var args = (PatchUI.TransitArgs)e;
		var transition = args._transition;
		var timeline = transition.timelines[0];
		float newX, newY;
		if (transition._lastRatio > 0) {
			// Uses the same start-value recovery as TransitDeceleration.
			newX = (_scroll.x - timeline.segmentValue[1].x * transition._lastRatio) / (1 - transition._lastRatio);
			newY = (_scroll.y - timeline.segmentValue[1].y * transition._lastRatio) / (1 - transition._lastRatio);
		}
		else {
			newX = _scroll.x;
			newY = _scroll.y;
		}
		_scroll.x = newX + (timeline.segmentValue[1].x - newX) * transition._ratio;
		_scroll.y = newY + (timeline.segmentValue[1].y - newY) * transition._ratio;
		_unchanged = false;

		_unchanged = false;
		if (transition._ratio >= 1f) {
			transition._transition = -1;
		}
	}
}

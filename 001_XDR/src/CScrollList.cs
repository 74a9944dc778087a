/*
 * Lays out list items in a grid of ItemCountInLine columns when the list is vertical, and in a
 * single row when it is horizontal, inside a scrolling mover, then shows only the items that fall
 * inside the viewable area. InsertItem places an appended item through PositionItem and grows
 * contentExtents by that item's share. PositionVertically lays the whole list out again and
 * rebuilds contentExtents row by row. ScrollListTo_Internal turns a 0..1 scroll position into a
 * mover offset and calls ClipItems, which finds the visible range from that offset and hides items
 * that have left it. Each item's Index must match its place in items, since the clipping scan
 * reads Index to step onward.
 */
using UnityEngine;
using System.Collections.Generic;

public class CScrollList : UIScrollList {
    /// <summary>
    /// Number of items placed side by side in one row of a vertical list; the layout code takes
    /// indices modulo this value, so zero makes it throw.
    /// </summary>
    public int ItemCountInLine = 1;
    /// <summary>
    /// Gap above the first row when an item is placed by PositionItem; PositionVertically starts
    /// its rows from itemSpacing instead.
    /// </summary>
    public float UpSpacing;
    /// <summary>
    /// Used in place of itemSpacing as the end gap in ScrollListTo_Internal, but only when both
    /// spacingAtEnds and OverrideBottomSpacing are set.
    /// </summary>
    public float BottomSpacing;
    /// <summary>
    /// Horizontal offset added to every item's x in the vertical grid layout.
    /// </summary>
    public float LeftSpacing;
    /// <summary>
    /// Extra gap between columns, added to each item's right edge to form the column step.
    /// </summary>
    public float ItemAddSpacing;
    public bool OverrideBottomSpacing;
    private float ScrollInterval;

    /// <summary>
    /// Adds an item at the given index, parenting it under the mover so it scrolls with the
    /// content. Appending places only the new item and grows contentExtents by its delta. Inserting
    /// anywhere else puts it in the list and leaves the placement of every item to PositionItems.
    /// </summary>
    public override void InsertItem(IUIListObject item, int position, string text) {
        IUIListObject lastItem;
        float delta;

        // Start runs first if it has not run yet, so an item added before the list's own Start
        // still goes through that setup.
        if (!m_started) {
            Start();
        }
        // With activateWhenAdding set, an inactive item is switched on together with all its
        // children.
        if (activateWhenAdding && !((Component)(object)item).gameObject.active) {
            ((Component)(object)item).gameObject.SetActiveRecursively(true);
        }
        ((IUIObject)item).gameObject.layer = base.gameObject.layer;
        if (container != null) {
            container.AddChild(((IUIObject)item).gameObject);
        }
        ((IUIObject)item).transform.parent = mover.transform;
        ((IUIObject)item).transform.localPosition = Vector3.zero;
        if (text != null) {
            item.Text = text;
        }
        // The item learns its list and measures its edges before placement, since every position
        // below is computed from TopLeftEdge and BottomRightEdge.
        item.SetList(this);
        item.FindOuterEdges();
        item.UpdateCollider();
        // Out-of-range positions are clamped, so a negative one inserts at the front and any past
        // the end appends; with 3 items, position 10 becomes 3 and appends.
        position = Mathf.Clamp(position, 0, items.Count);
        // With clipping on, new items start hidden; ClipItems decides which of them to show.
        if (clipContents) {
            item.Hide(true);
            // Items that are not Managed are also deactivated, not just hidden.
            if (!item.Managed) {
                ((IUIObject)item).gameObject.SetActiveRecursively(false);
            }
        }
        if (position == items.Count) {
            // item is being appended
            if (orientation == ORIENTATION.HORIZONTAL) {
                // The new item's left edge is placed itemSpacing to the right of the last item's
                // right edge; the first item starts itemSpacing in from the left of the viewable
                // area.
                if (items.Count > 0) {
                    lastItem = items[items.Count - 1];
                    ((IUIObject)item).transform.localPosition =
                        new Vector3(((IUIObject)lastItem).transform.localPosition.x +
                        lastItem.BottomRightEdge.x + itemSpacing -
                        item.TopLeftEdge.x, 0f);
                }
                else {
                    ((IUIObject)item).transform.localPosition =
                        new Vector3(viewableArea.x * -0.5f - item.TopLeftEdge.x +
                        itemSpacing, 0f);
                }
                // Width plus one spacing is what the appended item adds to contentExtents.
                delta = item.BottomRightEdge.x - item.TopLeftEdge.x + itemSpacing;
            }
            else {
                // Vertical lists place items in grid cells; PositionItem returns a row height only
                // when the item opens a new row, and zero otherwise.
                delta = PositionItem(item, items.Count);
            }
            // Index is set before Add so that it equals the item's place in items.
            item.Index = items.Count;
            items.Add(item);
            UpdateContentExtents(delta);
            // ClipItems runs after the extents change so the appended item is shown if it lands in
            // view.
            ClipItems();
        }
        else {
            // A mid-list insert shifts all later items, so the list is laid out again instead of
            // placing one item; Index values are reassigned there, not here.
            items.Insert(position, item);
            PositionItems();
        }
        CheckSliderUsable();
    }

    /// <summary>
    /// Places the item at itemIndex in its grid cell and returns how much it grows contentExtents.
    /// The column is itemIndex modulo ItemCountInLine, and x steps by the item's own
    /// BottomRightEdge.x plus ItemAddSpacing per column, offset by LeftSpacing from the left of the
    /// viewable area. Items in the first row sit UpSpacing below the top; later rows sit
    /// itemSpacing below the last item of the row above.
    /// </summary>
    private float PositionItem(IUIListObject item, int itemIndex) {
        IUIListObject prevItem;
        float delta;
        int nPos = itemIndex % ItemCountInLine;
        if (itemIndex > ItemCountInLine - 1) {
            // itemIndex - (1 + nPos) is the last item of the previous row: with 3 per row, index 4
            // has nPos 1 and reads items[2]. That item must already be in items, so this only
            // works for appends.
            prevItem = items[itemIndex - (1 + nPos)];
            ((IUIObject)item).transform.localPosition = new Vector3(viewableArea.x * -0.5f + nPos * (item.BottomRightEdge.x + ItemAddSpacing) + LeftSpacing, ((IUIObject)prevItem).transform.localPosition.y +
                prevItem.BottomRightEdge.y - itemSpacing - item.TopLeftEdge.y);
        } else {
            ((IUIObject)item).transform.localPosition = new Vector3(viewableArea.x * -0.5f + nPos * (item.BottomRightEdge.x + ItemAddSpacing) + LeftSpacing, viewableArea.y * 0.5f - item.TopLeftEdge.y - UpSpacing);
        }
        // Only a row's first column adds height (item height plus itemSpacing), so a row counts
        // once in contentExtents however full it is.
        if (nPos == 0) {
            delta = item.TopLeftEdge.y - item.BottomRightEdge.y + itemSpacing;
        } else {
            delta = 0f;
        }
        return delta;
    }

    /// <summary>
    /// Lays out every item of a vertical list in the grid and rebuilds contentExtents from zero,
    /// re-measuring edges first when updateExtents is set. The row's y is held in currentItemPos
    /// and only moves down after the last column. With 2 per row, items 50 high and itemSpacing 10:
    /// item 0 adds 60 to contentExtents, item 1 lowers currentItemPos by 60, and item 2 opens the
    /// next row; three items give 120.
    /// </summary>
    protected override void PositionVertically(bool updateExtents) {
        // Rows start itemSpacing below the top of the viewable area, not UpSpacing as in
        // PositionItem.
        float currentItemPos = viewableArea.y * 0.5f - itemSpacing;
        contentExtents = 0f;
        for (int itemIndex = 0; itemIndex < items.Count; itemIndex++) {
            if (updateExtents) {
                items[itemIndex].FindOuterEdges();
            }
            int nPos = itemIndex % ItemCountInLine;
            ((IUIObject)items[itemIndex]).transform.localPosition = new Vector3(viewableArea.x * -0.5f + nPos * (items[itemIndex].BottomRightEdge.x + ItemAddSpacing) + LeftSpacing, currentItemPos - items[itemIndex].TopLeftEdge.y);
            // Extents use the first column's height, while the step to the next row uses the last
            // column's height; these differ when items in one row have unequal heights.
            if (nPos == 0) {
                contentExtents += items[itemIndex].TopLeftEdge.y - items[itemIndex].BottomRightEdge.y + itemSpacing;
            }
            if (nPos == ItemCountInLine - 1) {
                currentItemPos -= (items[itemIndex].TopLeftEdge.y - items[itemIndex].BottomRightEdge.y + itemSpacing);
            }
            // Index is rewritten so it matches each item's place after any insert.
            items[itemIndex].Index = itemIndex;
        }

    }

    /// <summary>
    /// Activates the item and updates clipping on every SpriteRoot and SpriteText under it,
    /// inactive ones included. When clipped is true, each gets the list's clientClippingRect; when
    /// it is false, clipping is turned off. PackedSprites that have animations and are not hidden
    /// replay their current animation after the reactivation.
    /// </summary>
    protected void ClipItem(IUIListObject item, bool clipped) {
        ((IUIObject)item).gameObject.SetActiveRecursively(true);
        foreach (SpriteRoot child in ((IUIObject)item).transform.GetComponentsInChildren(typeof(SpriteRoot), true)) {
            PackedSprite sprite = child.transform.GetComponent<PackedSprite>();
            if (sprite != null && sprite.animations.Length > 0 && !sprite.IsHidden()) {
                sprite.PlayAnim(sprite.CurAnimIndex);

            }

            if (clipped) {
                child.ClippingRect = clientClippingRect;
            } else {
                child.Clipped = clipped;
            }
        }

        foreach (SpriteText child in ((IUIObject)item).transform.GetComponentsInChildren(typeof(SpriteText), true)) {
            if (clipped) {
                child.ClippingRect = clientClippingRect;
            } else {
                child.Clipped = clipped;
            }
        }
    }

    /// <summary>
    /// Works out which items overlap the viewable area, shows and clips them, and hides items that
    /// were visible before but are now out of range. The scan starts from the guess (items.Count -
    /// 1) * scrollPos, so 10 items at scrollPos 0.5 start at index 4, and walks backward or forward
    /// from there. Fully visible items are unclipped, while the first and last items (whole first
    /// and last rows when vertical) get clientClippingRect. The result is built in tempVisItems and
    /// then swapped into visibleItems.
    /// </summary>
    public override void ClipItems() {
        // Nothing is done without a mover, with no items, or with clipping off; visibleItems is
        // then left as it was.
        if (mover == null || items.Count < 1 || !clipContents) {
            return;
        }
        // Calculate the list of items that should be visible
        IUIListObject firstVisibleItem = null;
        IUIListObject lastVisibleItem = null;
        float currentItemPos;
        int i;
        if (orientation == ORIENTATION.HORIZONTAL) {
            float moverPos = mover.transform.localPosition.x;
            // View edges are moved into the mover's local space by subtracting its offset: a view
            // width of 400 and a mover x of -150 give edges -50 and 350.
            float clipLeftEdge = viewableArea.x * -0.5f - moverPos;
            float clipRightEdge = viewableArea.x * 0.5f - moverPos;

            i = (int)((items.Count - 1) * Mathf.Clamp01(scrollPos));
            currentItemPos = items[i].transform.localPosition.x;

            // If the guessed item reaches the left edge, the scan walks back to the last item that
            // lies wholly left of it, and the one after that is the first visible; reaching index
            // -1 makes items[0] the first.
            if (items[i].BottomRightEdge.x + currentItemPos >= clipLeftEdge) {
                i--;
                while (i > -1) {
                    currentItemPos = items[i].transform.localPosition.x;
                    if (items[i].BottomRightEdge.x + currentItemPos < clipLeftEdge) {
                        break;
                    }
                    i--;
                }
                firstVisibleItem = items[i+1];
            }
            else {
                // Otherwise the scan walks forward to the first item whose right edge reaches the
                // left edge; if none does, firstVisibleItem stays null and the method returns
                // further down.
                while (i < items.Count) {
                    currentItemPos = items[i].transform.localPosition.x;
                    if (items[i].BottomRightEdge.x + currentItemPos >= clipLeftEdge) {
                        firstVisibleItem = items[i];
                        break;
                    }
                    i++;
                }
            }
            if (firstVisibleItem != null) {
                tempVisItems.Add(firstVisibleItem);

                if (!((IUIObject)firstVisibleItem).gameObject.active) {
                    ((IUIObject)firstVisibleItem).gameObject.SetActiveRecursively(true);
                }
                firstVisibleItem.Hide(false);
                firstVisibleItem.ClippingRect = clientClippingRect;
                currentItemPos = ((IUIObject)firstVisibleItem).transform.localPosition.x;
                // Items after the first are added unclipped while they end inside the right edge;
                // the first one that crosses it gets the clipping rect and ends the scan.
                if (firstVisibleItem.BottomRightEdge.x + currentItemPos < clipRightEdge) {

                    i = firstVisibleItem.Index + 1;
                    for (; i < items.Count; i++) {
                        currentItemPos = ((IUIObject)items[i]).transform.localPosition.x;
                        if (items[i].BottomRightEdge.x + currentItemPos >= clipRightEdge) {
                            if (!((IUIObject)items[i]).gameObject.active) {
                                ((IUIObject)items[i]).gameObject.SetActiveRecursively(true);
                            }
                            items[i].Hide(false);
                            items[i].ClippingRect = clientClippingRect;
                            tempVisItems.Add(items[i]);
                            break;
                        }
                        if (!((IUIObject)items[i]).gameObject.active) {
                            ((IUIObject)items[i]).gameObject.SetActiveRecursively(true);
                        }
                        items[i].Hide(false);
                        items[i].Clipped = false;
                        tempVisItems.Add(items[i]);
                    }
                }
            }
        } else {
            float moverPos = mover.transform.localPosition.y;
            // Here y grows upward, so an item counts as visible once its bottom (BottomRightEdge.y
            // plus its position) is at or below the top edge.
            float clipTopEdge = viewableArea.y * 0.5f - moverPos;
            float clipBottomEdge = viewableArea.y * -0.5f - moverPos;

            i = (int)((items.Count - 1) * Mathf.Clamp01(scrollPos));
            currentItemPos = items[i].transform.localPosition.y;

            // This is the same backward or forward search as in the horizontal case, testing the
            // item's bottom against the top edge.
            if (items[i].BottomRightEdge.y + currentItemPos <= clipTopEdge) {
                i--;
                while (i > -1) {
                    currentItemPos = items[i].transform.localPosition.y;
                    if (items[i].BottomRightEdge.y + currentItemPos > clipTopEdge) {
                        break;
                    }
                    i--;
                }
                firstVisibleItem = items[i+1];
            }
            else {
                while (i < items.Count) {
                    currentItemPos = items[i].transform.localPosition.y;
                    if (items[i].BottomRightEdge.y + currentItemPos <= clipTopEdge) {
                        firstVisibleItem = items[i];
                        break;
                    }
                    i++;
                }
            }

            if (firstVisibleItem != null) {
                tempVisItems.Add(firstVisibleItem);
                if (!((IUIObject)firstVisibleItem).gameObject.active) {
                    ((IUIObject)firstVisibleItem).gameObject.SetActiveRecursively(true);
                }
                firstVisibleItem.Hide(false);
                firstVisibleItem.ClippingRect = clientClippingRect;
                ClipItem(firstVisibleItem, true);
                // The next ItemCountInLine - 1 items by index share the first item's row and are
                // clipped along with it; indices past the end are skipped.
                for (int nPos = 1; nPos < ItemCountInLine; nPos++) {
                    int nNextIndex = firstVisibleItem.Index + nPos;
                    if (nNextIndex < items.Count) {
                        IUIListObject _NextItem = items[nNextIndex];
                        tempVisItems.Add(_NextItem);
                        if (!((IUIObject)_NextItem).gameObject.active) {
                            ((IUIObject)_NextItem).gameObject.SetActiveRecursively(true);
                        }
                        _NextItem.Hide(false);
                        _NextItem.ClippingRect = clientClippingRect;
                        ClipItem(_NextItem, true);
                    }
                }
                currentItemPos = ((IUIObject)firstVisibleItem).transform.localPosition.y;
                if (firstVisibleItem.BottomRightEdge.y + currentItemPos > clipBottomEdge) {

                    // The scan resumes one row after the first item and goes item by item. Items
                    // ending above the bottom edge are shown unclipped, and the first one reaching
                    // the bottom edge is clipped together with the rest of its row before the scan
                    // stops.
                    i = firstVisibleItem.Index + ItemCountInLine;
                    for (; i < items.Count; i++) {
                        currentItemPos = ((IUIObject)items[i]).transform.localPosition.y;
                        if (items[i].BottomRightEdge.y + currentItemPos <= clipBottomEdge) {
                            if (!((IUIObject)items[i]).gameObject.active) {
                                ((IUIObject)items[i]).gameObject.SetActiveRecursively(true);
                            }
                            items[i].Hide(false);
                            items[i].ClippingRect = clientClippingRect;
                            tempVisItems.Add(items[i]);
                            ClipItem(items[i], true);
                            for (int nPos = 1; nPos < ItemCountInLine; nPos++) {
                                int nNextIndex = i + nPos;
                                if (nNextIndex < items.Count) {
                                    if (!((IUIObject)items[nNextIndex]).gameObject.active) {
                                        ((IUIObject)items[nNextIndex]).gameObject.SetActiveRecursively(true);
                                    }
                                    items[nNextIndex].Hide(false);
                                    items[nNextIndex].ClippingRect = clientClippingRect;
                                    ClipItem(items[nNextIndex], true);
                                    tempVisItems.Add(items[nNextIndex]);
                                }
                            }
                            break;
                        }
                        if (!((IUIObject)items[i]).gameObject.active) {
                            ((IUIObject)items[i]).gameObject.SetActiveRecursively(true);
                        }
                        items[i].Hide(false);
                        items[i].Clipped = false;
                        tempVisItems.Add(items[i]);
                        ClipItem(items[i], false);
                    }
                }
            }
        }

        // No visible item was found, so visibleItems and the hidden state of all items are left
        // untouched.
        if (firstVisibleItem == null) {
            return;
        }

        // tempVisItems is filled in index order, so its last entry has the highest visible index.
        lastVisibleItem = tempVisItems[tempVisItems.Count-1];

        // determine if any of our leftover "visible" items need to be hidden so that we only have to process visible objects...
        if (visibleItems.Count > 0) {
            // visibleItems is also in index order. When the old range lies wholly outside the new
            // one, every old item is hidden; otherwise only items before the new first and after
            // the new last are hidden, trimming from each end until an item inside the range is
            // met.
            if (visibleItems[0].Index > lastVisibleItem.Index ||
                visibleItems[visibleItems.Count-1].Index < firstVisibleItem.Index) {
                for (i = 0; i < visibleItems.Count; i++) {
                    visibleItems[i].Hide(true);
                    // Unmanaged items are deactivated as well, the same way InsertItem hides them.
                    if (!visibleItems[i].Managed) {
                        ((IUIObject)visibleItems[i]).gameObject.SetActiveRecursively(false);
                    }
                }
            }
            else {
                for (i = 0; i < visibleItems.Count; i++) {
                    if (visibleItems[i].Index < firstVisibleItem.Index) {
                        visibleItems[i].Hide(true);
                        if (!visibleItems[i].Managed) {
                            ((IUIObject)visibleItems[i]).gameObject.SetActiveRecursively(false);
                        }
                    }
                    else {
                        break;
                    }
                }

                for (i = visibleItems.Count - 1; i > -1; i--) {
                    if (visibleItems[i].Index > lastVisibleItem.Index) {
                        visibleItems[i].Hide(true);
                        if (!visibleItems[i].Managed) {
                            ((IUIObject)visibleItems[i]).gameObject.SetActiveRecursively(false);
                        }
                    }
                    else {
                        break;
                    }
                }
            }
        }
        // Swapping the two lists reuses them between calls; the old visible list is cleared to
        // serve as the scratch list for the next call.
        List<IUIListObject> _oldVisItems = visibleItems;
        visibleItems = tempVisItems;
        tempVisItems = _oldVisItems;
        tempVisItems.Clear();
    }

    /// <summary>
    /// Reports the base list's isScrolling flag.
    /// </summary>
    public bool IsScrolling() {
        return isScrolling;
    }

    /// <summary>
    /// Moves the mover to fraction pos of the scrollable distance, then re-clips and updates the
    /// slider. The distance is contentExtents plus the end gap minus the view size: with
    /// contentExtents 600, BottomSpacing 20 in use and a view height of 400 it is 220, so pos 0.5
    /// moves the mover 110 up for TOP_TO_BOTTOM.
    /// </summary>
    protected override void ScrollListTo_Internal(float pos) {
        float distance;
        // The end gap is zero without spacingAtEnds; otherwise it is BottomSpacing when
        // OverrideBottomSpacing is set and itemSpacing when it is not.
        float fLastSpacing = spacingAtEnds ? OverrideBottomSpacing ? BottomSpacing : itemSpacing : 0;

        // A NaN position is ignored, leaving the mover and scrollPos unchanged.
        if (float.IsNaN(pos)) {
            return;
        }
        // Move the content mover
        if (orientation == ORIENTATION.VERTICAL) {
            distance = contentExtents + fLastSpacing - viewableArea.y;
            float sign = direction == DIRECTION.TOP_TO_BOTTOM ? 1f : -1f;
            // Clamp turns a negative distance, meaning content shorter than the view, into zero so
            // the mover stays at the origin.
            mover.transform.localPosition = Vector3.up * sign * Mathf.Clamp(distance, 0f, distance) * pos;
        } else {
            distance = contentExtents + fLastSpacing - viewableArea.x;
            // Horizontal lists use the opposite sign for the same DIRECTION value.
            float sign = direction == DIRECTION.TOP_TO_BOTTOM ? -1f : 1f;
            mover.transform.localPosition = Vector3.right * sign * Mathf.Clamp(distance, 0f, distance) * pos;
        }
        // scrollPos is stored before ClipItems, which reads it for its starting guess.
        scrollPos = pos;
        ClipItems();
        if (slider != null) {
            slider.Value = scrollPos;
        }
    }
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Groups the UI under one root (a scene, pack or popup). A blocked group takes no input: the
/// colliders of its controls are switched off, except those under a nested group of their own.
/// A modal popup's group blocks the group it was opened over (its parent) while it is shown.
/// </summary>
public class UIGroup : MonoBehaviour
{
	/// <summary>
	/// True while the group is blocked.
	/// </summary>
	[HideInInspector]
	public bool m_block = false;
	
	/// <summary>
	/// The group this one was opened over, or null.
	/// </summary>
	[HideInInspector]
	public UIGroup m_parent = null;
	
	/// <summary>
	/// Colliders switched off by Block(true); only these are switched on again.
	/// </summary>
	List<Collider> m_blockedColliders = new List<Collider>();
	
	public void SetParent(UIGroup parent)
	{
		m_parent = parent;
	}
	
	public UIGroup GetParent()
	{
		return m_parent;
	}
	
	/// <summary>
	/// Blocks or unblocks the parent group. Does nothing without a parent.
	/// </summary>
	public void BlockParent(bool block)
	{
		if (null != m_parent) {
			m_parent.Block(block);
		}
	}
	
	/// <summary>
	/// Blocking twice keeps the first set of switched-off colliders, so one unblock restores them.
	/// </summary>
	public void Block(bool block)
	{
		if (m_block == block) {
			return;
		}
		m_block = block;
		
		if (block) {
			CollectColliders(transform);
		} else {
			foreach (Collider col in m_blockedColliders) {
				if (null != col) {
					col.enabled = true;
				}
			}
			m_blockedColliders.Clear();
		}
	}
	
	/// <summary>
	/// Switches off the enabled colliders under t, stopping at children that hold a group of their
	/// own (a popup opened under this root blocks and unblocks by itself).
	/// </summary>
	void CollectColliders(Transform t)
	{
		foreach (Collider col in t.GetComponents<Collider>()) {
			if (col.enabled) {
				col.enabled = false;
				m_blockedColliders.Add(col);
			}
		}
		foreach (Transform child in t) {
			if (null == child.GetComponent<UIGroup>()) {
				CollectColliders(child);
			}
		}
	}
}

/*
 * Groups several list-item cells into one row container and, at Awake, caches each cell's child
 * sprites and texts by GameObject name into arrays indexed like m_items. Enabling or disabling the
 * container cascades to every cell, and Start hands the container's list to each cell.
 */
using UnityEngine;

public class ListItemTile_Item : UIListItemContainerEx {
	public const int CAPACITY = 3;
	public UIListItemEx[] m_items = null;
	public PackedSprite m_layout1 = null;
	public PackedSprite m_layout2 = null;
	/// <summary>
	/// Filled in Awake with one slot per cell; a slot stays null when the cell has no child of that
	/// name.
	/// </summary>
	[HideInInspector] public SimpleSprite[] m_icons = null;
	[HideInInspector] public SpriteText[] m_text1 = null;
	[HideInInspector] public SpriteText[] m_text2 = null;
	[HideInInspector] public SpriteText[] m_textLevel = null;
	[HideInInspector] public PackedSprite[] m_levelOn = null;
	[HideInInspector] public PackedSprite[] m_levelOff = null;
	[HideInInspector] public PackedSprite[] m_new = null;
	[HideInInspector] public PackedSprite[] m_coin = null;
	[HideInInspector] public PackedSprite[] m_fish = null;
	
	public override bool controlIsEnabled {
		get { return m_controlIsEnabled; }
		set {
			m_controlIsEnabled = value;
			for ( int i = 0; i < m_items.Length; ++i ) {
				m_items[i].controlIsEnabled = value;
			}
		}
	}

	protected override void Awake() {
		base.Awake();
		// Array lengths follow m_items rather than CAPACITY.
		m_icons = new SimpleSprite[ m_items.Length ];
		m_text1 = new SpriteText[ m_items.Length ];
		m_text2 = new SpriteText[ m_items.Length ];
		m_textLevel = new SpriteText[ m_items.Length ];
		m_levelOn = new PackedSprite[ m_items.Length ];
		m_levelOff = new PackedSprite[ m_items.Length ];
		m_new = new PackedSprite[ m_items.Length ];
		m_coin = new PackedSprite[ m_items.Length ];
		m_fish = new PackedSprite[ m_items.Length ];
		
		for ( int i = 0; i < m_items.Length; ++i ) {
			// Takes the first SimpleSprite found under the cell as its icon.
			m_icons[i] = m_items[ i ].GetComponentInChildren<SimpleSprite>();
			
			PackedSprite[] ps = m_items[ i ].GetComponentsInChildren<PackedSprite>();
			// Unrecognised names are ignored; if two children share a name, the later one in
			// search order overwrites the earlier.
			foreach ( PackedSprite p in ps ) {
				if ( "Image Level On" == p.name ) {
					m_levelOn[ i ] = p;
				}else if ( "Image Level Off" == p.name ) {
					m_levelOff[ i ] = p;
				}else if ( "Image New" == p.name ) {
					m_new[ i ] = p;
				}else if ( "Image Coin" == p.name ) {
					m_coin[ i ] = p;
				}else if ( "Image Fish" == p.name ) {
					m_fish[ i ] = p;
				}else {
					
				}
			}
			
			SpriteText[] spts = m_items[ i ].GetComponentsInChildren<SpriteText>();
			foreach ( SpriteText spt in spts ) {
				if ( "Text 1" == spt.name ) {
					m_text1[ i ] = spt;
				}else if ( "Text 2" == spt.name ) {
					m_text2[ i ] = spt;
				}else if ( "Text Level" == spt.name ) {
					m_textLevel[ i ] = spt;
				}else {
					
				}
			}
			
			
		}
	}
	
	public override void Start () {
		bool act = gameObject.active;
		// An inactive row is switched on recursively for the SetList calls and switched off again
		// afterwards, so it ends inactive as it began.
		if ( false == act ) {
			gameObject.SetActiveRecursively( true );
		}
		for ( int i = 0; i < m_items.Length; ++i ) {
			m_items[ i ].SetList( list );
		}
		if ( false == act ) {
			gameObject.SetActiveRecursively( false );
		}
	}
}

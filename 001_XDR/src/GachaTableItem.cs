/*
 * Fills one gacha result row from a RandMachineResultInfo: it plays the grade animation, and for a
 * non-zero item id it shows the name and icon from ItemData. The info is kept so OnEnable can
 * replay the grade animation each time the row is re-enabled.
 */
using UnityEngine;

public class GachaTableItem : UIListItemEx
{
	public PackedSprite grade;
	public SimpleSprite image;
	public SpriteText itemName;
	public SpriteText gradeName;
	
	[HideInInspector] public long itemId;
	
	private RandMachineResultInfo _info;
	
	public void Init(RandMachineResultInfo info)
	{
		_info = info;
		grade.PlayAnim(info.nGrade);
		gradeName.Text = string.Empty;
		itemId = info.llItemId;
		
		// A zero id shows a fixed placeholder name, and the icon is left unchanged.
		if (info.llItemId != 0)
		{
			_FISHING_ITEM_MAST item = ItemData.Get(info.llItemId);
			if(item != null)
			{
				itemName.Text = item.strItemName;
				CUtility.SetIconItemTexture(image, item.str2dImgName);
			}
		}
		else
		{
			itemName.Text = "Item Info";
		}
	}
	
	protected override void OnEnable ()
	{
		base.OnEnable ();
		
		if(_info != null)
			grade.PlayAnim(_info.nGrade);
	}
	
	public override void OnDestroy ()
	{
		base.OnDestroy ();
		
		_info = null;
	}
}

/*
 * Draws a list row for a rare fish type with its name, minimum size, hourly production, rarity
 * stars, price and a 3D fish model. Init fills the texts from FishData and loads the model through
 * ResourceManager, but only when not debugging and connected. FishLoadComplete instantiates the
 * model under fishPosition with animation and collider turned off. The Buy button reports the row
 * to its list through DidSelect.
 */
using UnityEngine;

public class RareFishListItem : UIListItemEx
{
	public Transform fishPosition;
	public SpriteText size;
	public SpriteText performance;
	public UIButtonScaleEx buttonBuy;
	public SpriteText price;
	public RareStar rareStar;
	
	[HideInInspector] public int fishType;
	
	[HideInInspector] public GameObject fish;

	//--------------------------------------------------------------
	public override void Start() 
	{
		// The guard lets Init call Start early without repeating the setup.
		if (m_started)
			return;
		base.Start();
		
		size.Text = string.Empty;
		performance.Text = string.Empty;
		price.Text = string.Empty;
		spriteText.Text = string.Empty;
		buttonBuy.Text = "Buy";
	}

	public void Init(int type)
	{
		if (!m_started)
			Start();
		
		// The type is stored even when debugging or disconnected, in which case the row keeps its
		// empty texts.
		fishType = type;
		
		if (Global.Debugging == false && NetFish.instance.IsConnected())
		{
			_FISH_TYPE_MAST info = FishData.GetTypeMaster(fishType);
			if (info != null)
			{
				spriteText.Text = info.strFishName;
				size.Text = string.Format("Over {0:N0} cm", info.fMinSize);
				performance.Text = string.Format("{0:D} /hr", info.nProdValue);
				rareStar.SetValue((int)info.nRareRatio);
				price.Text = string.Format("{0:N0}", info.nSalePrice);
				buttonBuy.spriteText.Text = "Buy";

				GameObject fishObj = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Fish, info.str3dImgName);
				FishLoadComplete(fishObj);
			}
		}
	}

	private void FishLoadComplete(UnityEngine.Object fishObj)
	{
		// A failed load returns before the previous model is removed, so the old fish stays on
		// screen.
		if (fishObj == null)
			return;
		
		if (fish != null)
		{
			Destroy(fish);
			fish = null;
		}
	
		fish = (GameObject)Instantiate(fishObj);
		// The loaded asset is released by name right after cloning; the clone is what the row
		// keeps.
		ResourceManager.GetInstance().UnLoadHab(fishObj.name);
		fish.transform.parent = transform;
			
		FishAI fishAI = (FishAI)fish.GetComponent("FishAI");
		fishAI.fishType = eFishType.eNone;
		fishAI.SetMaterialColor(Color.white);
		
		Animation ani = fishAI.animationTarget;
		if (null != ani)
		{
			ani.enabled = false;
		}
		
		// The clone is reparented under fishPosition, turned 270 degrees about y and scaled 300
		// times to fit the row.
		fish.transform.parent = fishPosition.transform;
		fish.transform.Rotate(new Vector3(0, 270, 0));
		fish.transform.localScale = new Vector3(300, 300, 300);
		fish.transform.localPosition = new Vector3(-20, 30, -10);
		
		if (fish.collider != null)
		{
			fish.collider.enabled = false;
		}
	}
	
	public void OnButtonBuy()
	{
		list.DidSelect(this);
	}
}

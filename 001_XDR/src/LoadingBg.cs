/*
 * Fills the loading screen with a random fish and the next tip. Start picks one fish at random
 * from the type master entries marked for sale and not hidden, shows its name and loads its 3D
 * model. LoadFishObj instantiates the model under the fish anchor with animation and collider
 * switched off, and SetFishObjLayout scales and turns it to fit the frame. The tip text and image
 * come from a key numbered by GetNextTip, which cycles through the tips across runs using a saved
 * preference.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class LoadingBg : MonoBehaviour
{
	public SpriteText m_textName;
	public SpriteText m_textTip;
	public GameObject m_fishPos;
	public SimpleSprite m_tipImage;
	
	private GameObject m_fishObj = null;
	void Start()
	{
		List<_FISH_TYPE_MAST> listFish = new List<_FISH_TYPE_MAST>();
		if( FishData.m_fishTypeMasterDic != null && 0 != FishData.m_fishTypeMasterDic.Count )
		{
			foreach( KeyValuePair< int , _FISH_TYPE_MAST > kvp in FishData.m_fishTypeMasterDic )
			{
				_FISH_TYPE_MAST fishTypeMast = kvp.Value;
				if( true == fishTypeMast.bSaleType &&
					false == fishTypeMast.bHidden )
				{
					listFish.Add( fishTypeMast );
				}
			}
		}

		string strFishName = string.Empty;
		if( 0 != listFish.Count )
		{
			// The int overload of Range excludes the upper bound, so every index in the list can
			// be chosen.
			int nIndex = UnityEngine.Random.Range( 0 , listFish.Count );
			_FISH_TYPE_MAST fish = listFish[nIndex];

			strFishName = fish.strFishName;
			LoadFishObj( fish.str3dImgName );
		}

		m_textName.Text = strFishName;

		// 팁 순서를 항상 순차적으로 가도록 수정
		int tip = GetNextTip();
		// Builds a two-digit key, for example tip 3 gives Loading_Tip03; the same key is used for
		// the string and the texture.
		string Tips = "Loading_Tip" + string.Format("{0:D2}", tip);
		string Tips_Str = StringBundle.GetInstance().GetString(Tips);
		
		m_textTip.Text = Tips_Str;
		
		CUtility.SetTexture(m_tipImage, Tips);

	}

	void LoadFishObj( string str3dImgName )
	{
		GameObject obj = ResourceManager.GetInstance().LoadHab<GameObject>(eResourceType.Fish, str3dImgName);
		if (null == obj)
			return;
		
		m_fishObj = (GameObject)Instantiate(obj);
		m_fishObj.transform.parent = m_fishPos.transform;
		
		FishAI fishAi = m_fishObj.GetComponent<FishAI>() as FishAI;
		fishAi.fishType = eFishType.eNone;
		
		Animation ani = fishAi.animationTarget;
		if( null != ani )
		{
			ani.playAutomatically = false;
			ani.enabled = false;
		}
		
		BoxCollider col = fishAi.animationTarget.gameObject.GetComponent<BoxCollider>() as BoxCollider;
		if( null != col )
		{
			col.enabled = false;
		}
		
		SetFishObjLayout();
		
		// The source resource is unloaded after instantiation; the copy stays in the scene.
		ResourceManager.GetInstance().UnLoadHab(obj.name);
		obj = null;
	}

	void SetFishObjLayout()
	{
		const float targetHeight = 260f;
		const float targetWidth = 864f;
		
		float scale = 300f;
		Vector3 move = Vector3.zero;
		Renderer childRenderer = m_fishObj.GetComponentInChildren<Renderer>();
		if (null != childRenderer)
		{
			Vector3 origSize = childRenderer.bounds.size;
			Vector3 origCenter = childRenderer.bounds.center;
			Vector3 origPos = childRenderer.transform.localPosition;
			
			if ((0.0f != origSize.y)&&(0.0f != origSize.z))
			{
				// The z extent is treated as the width, because the model is turned 270 degrees
				// about y below; the smaller ratio keeps it within 864 by 260. For example, size z
				// 8 and y 2 give ratios 108 and 130, so the scale is 108. With no renderer, or a
				// zero y or z size, the scale stays 300.
				float scaleWidth = Mathf.Abs(targetWidth / origSize.z);
				float scaleHeight = Mathf.Abs(targetHeight / origSize.y);
				
				scale = Mathf.Min(scaleWidth, scaleHeight);
				if (childRenderer.gameObject != m_fishObj)
				{
					// For a child renderer, its bounds center is scaled into an offset that shifts
					// the model.
					move.x = origCenter.z * scale;
					move.y = -origCenter.y * scale;
				}
			}
		}
		
		m_fishObj.transform.Rotate(new Vector3(0f, 270f, 0f));
		m_fishObj.transform.localScale = Vector3.one * scale;
		m_fishObj.transform.localPosition = move;
	}

	int GetNextTip()
	{
		int tip = 1;
		if( PlayerPrefs.HasKey( "TipIndex" ) )
		{
			tip = PlayerPrefs.GetInt( "TipIndex" );
		}

		int numbOfTips = 0;
		string count = StringBundle.GetInstance().GetString( "Loading_Tip_Count" );
		int.TryParse( count , out numbOfTips );
		
		// Advances from the saved index and wraps to 1 past the count: with 5 tips, a saved 5
		// gives 6, which wraps to 1. An unreadable count parses as 0, so tip 1 is shown every
		// time.
		tip = tip + 1;
		
		
		if ( numbOfTips < tip )
		{
			tip = 1;
		}
		
		PlayerPrefs.SetInt( "TipIndex" , tip );
		
		return tip;
	}
}

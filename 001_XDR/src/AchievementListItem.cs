/*
 * Shows one achievement row in a scroll list, using a master record and the player's progress
 * record. Init stores the master record and calls Refresh. Refresh looks up progress through
 * AchieveData and switches between two looks: a completed look (colored title, complete or new
 * badge, select toggle) and an incomplete look (a "done / target" progress text). SetSelected
 * decides which of the three icons and the toggle button show, and ShowComment grows or shrinks
 * the row to reveal the description. Awake must run first, because it captures the prefab sizes
 * that ShowComment and AdjustTextSize return to.
 */
using System;
using UnityEngine;

public class AchievementListItem : UIListItemEx
{
	public UIButtonScaleEx buttonOnOff;
	public PackedSprite imageIconOn;
	public PackedSprite imageIconOff;
	public PackedSprite imageIconDefault;
	public SpriteText textTitle;
	public PackedSprite imageBgOn;
	public PackedSprite imageBgOff;
	public PackedSprite imageCompleteNew;
	public PackedSprite imageComplete;
	public PackedSprite imageIncomplete;
	public SpriteText textProgress;
	public PackedSprite imageLine;
	public PackedSprite imageSeperator;
	public SpriteText textComment;
	
	[HideInInspector]
	public _FISHING_AchieveMastInfo mast;
	[HideInInspector]
	public _FISHING_AchieveInfo info;
	
	private Color colorTextTitleOn = new Color( 0.7647059f, 0.46666667f, 0.42745098f, 1f );
	private Color colorTextTitleOff = new Color( 0.3764706f, 0.21960784f, 0.015686275f, 1f );
	/// <summary>
	/// Padding added to the progress text width when AdjustTextSize widens the incomplete badge.
	/// </summary>
	private float margin = 30.0f;
	/// <summary>
	/// These defaults are overwritten in Awake with the prefab's real sizes.
	/// </summary>
	private float widthImageIncomplete = 190.0f;
	private float heightImageBg = 92.0f;
	private float heightThis = 110.0f;
	private float posImageLineY = -105.0f;
	private float heightSelected = 92.0f;
	private float marginSelected = 20.0f;
	
	/// <summary>
	/// Placeholder searched for in the message; when present, the target count is formatted into
	/// it.
	/// </summary>
	private const string CommentArg = "{0}";
	
	/// <summary>
	/// Records the prefab layout before any resizing, so later calls can restore these baseline
	/// sizes; heightSelected starts at the background height as the minimum extra height.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		
		widthImageIncomplete = imageIncomplete.width;
		heightImageBg = imageBgOn.height;
		heightThis = height;
		posImageLineY = imageLine.transform.localPosition.y;
		heightSelected = heightImageBg;
	}

    public override void Start()
    {
        base.Start();
    }
	
    public void Init( _FISHING_AchieveMastInfo _mast )
	{
		// Init can run right after the list creates the item, before Unity has called Start, so
		// Start is forced here to set up the base list item first.
		if( !m_started )
		{
			Start();
		}
		
		mast = _mast;
		Refresh();
	}

	public void Refresh()
	{
		// Progress is fetched again on every refresh; a null info means no progress record, which
		// the incomplete branch shows as 0.
		info = AchieveData.GetAchieveInfo( mast.nId );
		
		if( null != mast )
		{
			textTitle.Hide( false );
			textTitle.Text = mast.strTitle;
			
			// The comment stays hidden until the scene calls ShowComment(true) for the selected
			// row.
			textComment.Hide( true );
			if( mast.StrMessage.Contains( CommentArg ) )
			{
				textComment.Text = string.Format( mast.StrMessage , mast.nTargetCount );
			}
			else
			{
				textComment.Text = mast.StrMessage;
			}
			
			imageSeperator.Hide( true );
			
			if( IsCompleted )
			{
				imageBgOff.Hide( true );
				imageBgOn.Hide( false );

				// IsNew picks which of the two complete badges shows.
				imageCompleteNew.Hide( !IsNew );
				imageComplete.Hide( IsNew );
				imageIncomplete.Hide( true );
				
				textProgress.Hide( true );
				
				textTitle.SetColor( colorTextTitleOn );
				

				// Compares this row's id with the selected achievement id in the user info, which
				// sets the icons and toggle button.
				SetSelected( mast.nId == GameGlobal.me.m_userInfo.nSelectedAchieveId );
			}
			else
			{
				imageBgOff.Hide( false );
				imageBgOn.Hide( true );

				buttonOnOff.Hide( true );
				imageIconOn.Hide( true );
				imageIconOff.Hide( true );
				imageIconDefault.Hide( false );
				imageCompleteNew.Hide( true );
				imageComplete.Hide( true );
				imageIncomplete.Hide( false );
				
				textProgress.Hide( false );
				// For example, 3 done of a target of 10 shows "3 / 10".
				textProgress.Text = string.Format( "{0:D} / {1:D}" , ( null == info ? 0 : info.nAchieveCount ) , mast.nTargetCount );
				
				textTitle.SetColor( colorTextTitleOff );
			}
		}
		else
		{
			textTitle.Hide( true );

			imageBgOff.Hide( false );
			imageBgOn.Hide( true );
			
			buttonOnOff.Hide( true );
			imageIconOn.Hide( true );
			imageIconOff.Hide( true );
			imageIconDefault.Hide( true );
			imageCompleteNew.Hide( true );
			imageComplete.Hide( true );
			imageIncomplete.Hide( true );
			
			textProgress.Hide( true );
		}
		
		AdjustTextSize();
	}

    private bool IsCompleted
    {
        get
        {
            // Complete when progress reaches or passes the target; if either record is missing,
            // the row counts as incomplete.
            if (null != mast && null != info && info.nAchieveCount >= mast.nTargetCount)
            {
                return true;
            }
            return false;
        }
    }
	
	private bool isNew = false;
	public bool IsNew
	{
		get
		{
			return isNew;
		}
		set
		{
			isNew = value;
		}
	}

	public void OnButtonOnOff()
	{
		// Only a completed row whose off icon is visible sends a selection request; the icons
		// change later, when the scene handles the server reply and calls SetSelected.
		if( IsCompleted && !imageIconOff.IsHidden() )
		{
			NetFish.instance.Send_AchieveSelected( mast.nId );
		}
	}
	
	public void SetSelected(bool selected)
	{
		// Rows with no progress record keep the icons that Refresh set.
		if( null == mast || null == info ) return;
		
		if( selected )
		{
			imageIconOn.Hide( false );
			imageIconOff.Hide( true );
			imageIconDefault.Hide( true );
			buttonOnOff.Hide(true);
		}
		else
		{
			imageIconOn.Hide( true );
			
			if( IsCompleted )
			{
				imageIconOff.Hide( false );
				imageIconDefault.Hide( true );
				buttonOnOff.Hide(false);
			}
			else
			{
				imageIconOff.Hide( true );
				imageIconDefault.Hide( false );
				buttonOnOff.Hide(true);
			}
		}
	}

	public int Id
	{
		get
		{
			// Returns 0 for a row with no master record.
			if( null == mast )
			{
				return 0;
			}
			return mast.nId;
		}
	}

	private void AdjustTextSize()
	{
		if( !textProgress.IsHidden() )
		{
			// Width comes from the rendered text corners. For example, 180 units of text plus the
			// 30 margin gives 210; that is more than a 190-wide badge, so the badge becomes 210
			// wide. Otherwise the badge returns to the width captured in Awake.
			float textWidth = textProgress.BottomRight.x - textProgress.TopLeft.x;

			if( textWidth + margin > widthImageIncomplete )
			{
				imageIncomplete.SetSize( textWidth + margin , imageIncomplete.height );
			}
			else
			{
				imageIncomplete.SetSize( widthImageIncomplete , imageIncomplete.height );
			}
		}
	}
	
	public void ShowComment( bool show )
	{
		if( show )
		{
			textComment.Hide( false );
			imageSeperator.Hide( false );
			
			// When the comment is taller than the current extra height, the extra height becomes
			// the comment height plus the margin; otherwise it stays at its current value.
			float commentHeight = Mathf.Abs( textComment.BottomRight.y - textComment.TopLeft.y );
			if( commentHeight > heightSelected )
			{
				heightSelected = commentHeight + marginSelected;
			}
			
			// The backgrounds, the bottom line and the item itself all grow by the extra height,
			// so the owning list must reposition its items afterwards.
			imageBgOn.SetSize( imageBgOn.width , heightImageBg + heightSelected );
			imageBgOff.SetSize( imageBgOff.width , heightImageBg + heightSelected );
			imageLine.transform.localPosition = new Vector3( imageLine.transform.localPosition.x , posImageLineY - heightSelected , imageLine.transform.localPosition.z );
			SetSize( width , heightThis + heightSelected );
		}
		else
		{
			textComment.Hide( true );
			imageSeperator.Hide( true );
			
			// Restores the sizes captured in Awake.
			imageBgOn.SetSize( imageBgOn.width , heightImageBg );
			imageBgOff.SetSize( imageBgOff.width , heightImageBg );
			imageLine.transform.localPosition = new Vector3( imageLine.transform.localPosition.x , posImageLineY , imageLine.transform.localPosition.z );
			SetSize( width , heightThis );
		}
	}
}

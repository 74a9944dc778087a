/*
 * Runs a rotating notice banner with page dots. Start fills up to BANNER_MAX slots from cached PNG
 * files under GamePath.Banner, or downloads missing ones with the DownloadBanner coroutine. Every
 * banner goes through AddBanner, which refreshes the dots. Update moves to the next banner every
 * three seconds. Taps and swipes on the banner collider reach OnInputEx, which opens the event URL
 * or pages left or right and restarts the timer. The static s_instance holds the single live
 * panel, and Destroy unloads its textures before destroying it.
 */
using UnityEngine;
using System.IO;
using System.Collections;
using System.Collections.Generic;

public class PackNoticeDay : MonoBehaviourPack
{
	/// <summary>
	/// Number of banner slots. It also caps how many BannerData entries Start reads and how many
	/// steps GetNext takes.
	/// </summary>
	public const int BANNER_MAX	= 5;

    protected static PackNoticeDay s_instance = null;
    public static PackNoticeDay instance{ get { return s_instance; } }

    public static bool IsExist() { if(null == s_instance){ return false; } return true; }

    /// <summary>
    /// Slots are indexed by BannerData.GetIndex(file), so a banner's position follows BannerData,
    /// not the order it loaded in. Empty slots stay null and are skipped by GetNext and GetOrder.
    /// </summary>
    protected Texture2D[]	m_banners	= new  Texture2D[ BANNER_MAX ];
    protected int			m_bannerCount = 0;
    /// <summary>
    /// Slot currently on screen; -1 until the first AddBanner sets it.
    /// </summary>
    protected int			m_bannerIndex = -1;
    protected CElapse		m_elapseRolling = new CElapse();

    public GameObject		m_dotRoot				= null;
	public PackedSprite[]	m_dotWhite				= null;
	public PackedSprite[]	m_dotGray				= null;

	/// <summary>
	/// Starting local position of the dot row, saved in Start. UpdateDot always offsets from this
	/// saved base, so repeated calls do not move the row further each time.
	/// </summary>
	protected Vector3		m_dotLocal;

	     protected const float m_dotDistance	= 30.0f; 
	
	public SimpleSprite		m_imageBanner           = null;
	public UIBoxCollider	m_colliderBanner        = null;
	
    //-----------------------------------------------
    public static PackNoticeDay Create( Transform parent )
    {
        Object pfb = Resources.Load("Prefab/Pack/Pack NoticeDay");
        s_instance = CUtility.Instantiate<PackNoticeDay>(pfb);
        s_instance.transform.parent = parent;
        pfb = null;
        return s_instance;
    }

    /// <summary>
    /// Besides creating the panel, this overload links the camera and the banner collider so that
    /// taps and swipes on the banner call OnInputEx.
    /// </summary>
    public static PackNoticeDay Create( Transform parent, Camera cam, UIInputEx recv )
    {
        PackNoticeDay inst = Create(parent);
        inst.transform.parent = parent;
        inst.p_recv = recv;
        inst.m_slide.SetCamera(cam);
        inst.m_colliderBanner.scriptToInvokeEx	= inst;
        inst.m_colliderBanner.m_camera			= cam;
        return inst;
    }

    //-----------------------------------------------
    public static void Destroy()
    {
        if (null != s_instance)
        {
        	// Textures are unloaded before the object is destroyed, because the slots are their
        	// only holder.
        	for(int i = 0; i < s_instance.m_banners.Length; i++){
        		if(null != s_instance.m_banners[i]){
        			CUtility.Texture2D_Unload( s_instance.m_banners[i] );
        			s_instance.m_banners[i] = null;
        		}
        	}
        	
        	
            GameObject.Destroy(s_instance.gameObject);
            s_instance = null;
        }
    }



    //-----------------------------------------------
    public override void OnDestroy()
    {
        base.OnDestroy();
        // Clears the static only when it points at this object, so destroying an older panel does
        // not clear a newer one.
        if (null != s_instance && s_instance == this)
        {
            s_instance = null;
        }
    }

    //-----------------------------------------------
    public override void Awake()
    {
        base.Awake();
    }

    public void	AddBanner(Texture2D tex, string file){
    	if(BANNER_MAX <= m_bannerCount){ return; }
    	
    	// The slot comes from BannerData, so adding the same file twice fills the same slot again.
    	int index = BannerData.GetIndex( file );
  		m_banners[index] = tex;
    	
    
    	m_bannerCount++;
    	// The first banner added becomes the current one. Later additions leave the current banner
    	// alone.
    	if(m_bannerIndex == -1){
    		m_bannerIndex = index;
    	}
    	
		UpdateDot();    	
    }
    
	// 배너를 다운로드 한다.
	public IEnumerator DownloadBanner(string url, string file){
		WWW www = new WWW(url);
		yield return www;
		
		// A network error, a missing texture or an 8x8 result is treated as a failed download; the
		// 8x8 texture is unloaded first.
		if(null != www.error){ yield break; }
		Texture2D tex = www.texture;
		if(null == tex){ yield break; }
		if(tex.width == 8 && tex.height == 8){ CUtility.Texture2D_Unload( tex ); yield break; }
		
		// Unity's overloaded comparison makes this false once the component has been destroyed,
		// since the download can finish after the panel is gone.
		if(null != this){
			AddBanner(tex, file);
		}
	
		if(!Directory.Exists(GamePath.Banner)){
			CUtility.CreateDirectory(GamePath.Banner);
		}
		
		CUtility.PNGWrite(GamePath.Banner + "/" + file, tex);
		
		// The texture is unloaded here when the panel is gone or when its slot holds a different
		// texture, for example when AddBanner was refused at capacity. Otherwise the slot keeps it
		// and Destroy unloads it later.
		if(null == this || m_banners[BannerData.GetIndex( file )] != tex){
			CUtility.Texture2D_Unload( tex );
		}
		
		www = null;
	}   


    public override void Start () 
    {	
    	base.Start();
    	
    	m_imageBanner.Hide(true);
    	
    	// This must be set before the loop below, because AddBanner calls UpdateDot, which centres
    	// the dots from this base.
    	m_dotLocal = m_dotRoot.transform.localPosition;
    	
    	HideDot();

		int count = 0;
		foreach(KeyValuePair<string, int> kvp in BannerData.m_dicBannerInfo)
		{
			if(BANNER_MAX <= count){ break; }
			
			string path = GamePath.Banner + "/" + kvp.Key;
			
			//-- 외부저장 여부
			FileInfo info = new FileInfo(path);
			if(info.Exists){
				Texture2D tex = CUtility.PNGRead(path);
				// An unreadable cached file is deleted, and a new download starts only if the
				// delete succeeds.
				if(null == tex){
					if(true == CUtility.DeleteFile(path)){
						StartCoroutine(DownloadBanner(BannerData.m_strURL + "/" + kvp.Key, kvp.Key));
					}
				}else{
					AddBanner(tex, kvp.Key);	
				}
			}else{
				StartCoroutine(DownloadBanner(BannerData.m_strURL + "/" + kvp.Key, kvp.Key));
			}
			
			count++;
		}
		
		
		// Sets the auto-rotation interval in seconds.
		m_elapseRolling.Start( 3.0f );
		
		// With no cached banner the count is 0, so the collider is blocked and the image stays
		// hidden. Banners that finish downloading later appear once GoRight calls UpdateBanner.
		UpdateBanner();
    }

    //-----------------------------------------------
    public override void Update()
    {
    	base.Update();
    	
    	if( m_elapseRolling.IsTriggered() ){
    		GoRight();
    		
    		// Restarting after each trigger spaces the rotations three seconds apart.
    		m_elapseRolling.Reset();
    	}
    }
    
    public void	UpdateBanner(){
    	if( 0 < m_bannerCount ){
    		m_colliderBanner.m_block = false;
    		
    		if(m_imageBanner.IsHidden()){
    			m_imageBanner.Hide( false );
    		}
    	
    		// A count above 0 means AddBanner has already set m_bannerIndex to a filled slot.
    		CUtility.SetTexture(m_imageBanner, m_banners[m_bannerIndex]);
    	}else{
    		m_colliderBanner.m_block = true;
    	}
    }
    
    // 순번에 따라 Dot를 갱신한다.
    public void UpdateDot(){
    	if( 0 < m_bannerCount ){
	    	int order = GetOrder( m_bannerIndex ); 
	    	for(int i = 0; i < m_dotGray.Length; i++)
			{
				// Dots beyond the banner count are hidden, and so is the whole row when there is
				// only one banner.
				if(m_bannerCount <= i || 1 >= m_bannerCount){
					m_dotGray[i].Hide(true);
		    		m_dotWhite[i].Hide(true);
				}else{
		    		if( i == order ){
		    			m_dotGray[i].Hide(true);
			    		m_dotWhite[i].Hide(false);
		    		}else{
		    			m_dotGray[i].Hide(false);
			    		m_dotWhite[i].Hide(true);
		    		}
				}	
			}	
			
			//---- 가운데 정렬
			CUtility.SetLocalXPosition(m_dotRoot, m_dotLocal.x - (m_bannerCount - 1) * 15.0f);
		}else{
			HideDot();
		}
    }
    
    // Dot를 감춘다.
    public void HideDot(){
    	for(int i = 0; i < m_dotGray.Length; i++)
		{
			m_dotGray[i].Hide(true);
    		m_dotWhite[i].Hide(true);
		}
    }
    
    // 순번을 리턴한다.
    public int GetOrder(int index){
    	int order = -1;
    	// Counts the filled slots up to and including index, minus one. Slots [null, A, null, B]
    	// with index 3 give order 1.
    	for(int i = 0; i <= index; i++)
		{
			if(null != m_banners[i]){ order++; }
		}
		
		return order;
    }
    
    //-----------------------------------------------
    public int GetNext(bool right)
    {
        if(right == true) {
	    	// Steps the current index with wrap-around for up to BANNER_MAX slots. It returns the
	    	// first filled slot, which is the same slot again if only one is filled.
	    	for(int i = 0; i < BANNER_MAX; i++)
			{
				m_bannerIndex++;
				if(BANNER_MAX <= m_bannerIndex){ m_bannerIndex = 0; }
				
				if(null != m_banners[m_bannerIndex]){ return m_bannerIndex; }
			}	
		}else{
			for(int i = 0; i < BANNER_MAX; i++)
			{
				m_bannerIndex--;
				if(m_bannerIndex < 0){ m_bannerIndex = BANNER_MAX-1; }
				
				if(null != m_banners[m_bannerIndex]){ return m_bannerIndex; }
			}		
		}
		
		// Reached only when every slot is empty. The index is still moved by the loop.
		return -1;
    }
    
    //-----------------------------------------------
    public bool GoRight()
    {
    	if( 0 < m_bannerCount ){
	    	if(-1 != GetNext(true)){
	    		UpdateBanner();
	    		UpdateDot();
	    		
	    		return true;
	    	}
	    }
	    
	    return false;
    }
    
    //-----------------------------------------------
    public bool GoLeft()
    {
    	if( 0 < m_bannerCount ){
	    	if(-1 != GetNext(false)){
	    		UpdateBanner();
	    		UpdateDot();
	    		
	    		return true;
	    	}
	    }
	    
	    return false;
    }
    
    //-----------------------------------------------
    public override void OnInputEx(GameObject go)
    {
    	if(go.name.EndsWith("Banner")){
			SoundManager.GetInstance().Play( "fish_button", false, false, false );
		
			UIBoxCollider collider = go.GetComponent<UIBoxCollider>();
			// A tap with no slide opens the event URL. A swipe right shows the previous banner and
			// a swipe left shows the next, and the rotation timer restarts after a manual move.
			if(UIBoxCollider.Slide.None == collider.GetSlide()){
				SceneUtility.OpenEventURL();
			}else if(UIBoxCollider.Slide.Right == collider.GetSlide()){
				if(true == GoLeft()){
					m_elapseRolling.Reset();
				}
			}else if(UIBoxCollider.Slide.Left == collider.GetSlide()){
				if(true == GoRight()){
					m_elapseRolling.Reset();
				}
			}
		}
    	
		base.OnInputEx( go );
    }
}

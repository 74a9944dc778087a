using UnityEngine;
using System.Reflection;

/// <summary>
/// Polls each frame whether this object is under the pointer on m_camera, tracks press, release and
/// horizontal swipe, and calls the handlers.
/// </summary>
[ExecuteInEditMode]
public class UIBoxCollider : MonoBehaviour {

	// self definition enum type ( this script only script)
	public enum State
	{
		Normal,	Press, Release
	}	
	public enum Slide
	{
		None, Left, Right		
	}
	
	protected State m_state;
	
	public Camera m_camera;	
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;
	public UIInputEx scriptToInvokeEx;
	
	[HideInInspector]
	public bool m_block = false;
	
	[HideInInspector]
	public object m_data = null;
	
	protected float m_releaseAck;
	protected float m_slideAck;
	protected Vector2	m_moveStartPos	 = Vector2.zero;
	protected float		m_moveAccu		 = 0;
	protected Slide		m_slideState;
	
	//user defined var
	public bool m_invokeOnRelease = true;

	// Use this for initialization
	void Awake() 
	{		
		// Adds a box collider when the object has none.
		if( null == this.collider )
		{
			gameObject.AddComponent(typeof(BoxCollider));
		}

		// Screen.dpi is 0 when unknown, so fixed pixel thresholds are used instead of physical
		// sizes.
		if( Screen.dpi == 0 ) 
		{ // if we can not get information about dpi
			SetReleaseThresholdPixel ( 5 );		// suppose that width of release Threshold is 5 pixel
			SetSlideThresholdPixel   ( 30 );	// suppose that width of slide Threshold is 30 pixel
		}else{
			SetReleaseThresholdCm ( 0.4f );		// width of release Threshold is 0.4 cm
			SetSlideThresholdCm   ( 1.2f );		// width of slide Threshold is 1.2 cm
		}
	}
	
	void Start()
	{ //not use for this object 
	}
	
	public void SetReleaseThresholdPixel( float pixel )
	{
		m_releaseAck = pixel;
	}
	
	public void SetReleaseThresholdCm( float cm )
	{
		// Pixels = dpi / 2.54 * cm. For example, at 160 dpi, 0.4 cm is about 25.2 px.
		m_releaseAck = Screen.dpi / 2.54f * cm;
	}
	
	public void SetSlideThresholdPixel( float pixel )
	{
		m_slideAck = pixel;
	}
	
	public void SetSlideThresholdCm( float cm )
	{
		m_slideAck = Screen.dpi / 2.54f * cm;
	}
	
	// public get release state
	public bool IsRelease(){
		if( m_state == State.Release ){
			return true;
		}
		return false;
	}
	
	// public get press state
	public bool IsPress(){
		if( m_state == State.Press ){
			return true;
		}
		return false;
	}
	
	public Slide GetSlide(){
		return m_slideState;
	}
	
	protected Slide SetSlide( Slide slide ){
		Slide old = m_slideState;
		
		if( m_slideState != slide ){
			m_slideState = slide;
		}
		return old;
	}
	
	// get press state
    public State GetState()
	{
		return m_state;
	}
	
	// set state
	protected State SetState( State state )
	{ 
		State old = m_state;
		
		if( m_state != state ){
			m_state = state;
		}
		return old;
	}

	// Update is called once per frame
	void Update () 
	{
		// Edit mode, blocking, no camera, a blocked camera or no object under the pointer all
		// return the state to Normal.
		if( Application.isPlaying == false )
		{
			Reset();
			return;
		}
		
		if( m_block == true )
		{
			Reset();
			return;
		}

		if ( null == m_camera )
		{
			Reset();
			return;
		}

		if( null != UIManager.instance )
		{
			EZCameraSettings camSettings = UIManager.instance.GetCameraSetting( m_camera );
			if( null != camSettings && 0 < camSettings.block )
			{
				Reset();
				return;
			}
		}

		GameObject g; 
		g = CUtility.GetClickedObject( m_camera );
		if( null == g )
		{
			Reset(); 
			return;
		}
		
		// The hit object must be this object itself.
		if( g == this.gameObject )
		{
			if( Application.platform == RuntimePlatform.Android 
			    || Application.platform == RuntimePlatform.IPhonePlayer )
			{//tab input device
				if( TabHandler() ){ return; }
			}else{//mouse input device
				if( MouseHandler() ){ return; }
			}
		}

		Reset();
	}
	
	/// <summary>
	/// Fires the handler only when leaving Press or Release. With m_invokeOnRelease set, that call
	/// invokes nothing, because the state is already Normal.
	/// </summary>
	protected void Reset()
	{
		SetSlide(Slide.None);
		if (SetState(State.Normal) != State.Normal){
			CallEventHandler();
		}		
	}

	/// <summary>
	/// Returns true when it handled input, so Update skips Reset. Release therefore lasts one frame
	/// before Normal.
	/// </summary>
	protected bool MouseHandler()
	{
		if ( UnityEngine.Input.GetMouseButtonDown(0) ){//mouse down 
			if ( State.Press != m_state ){
				SetState(State.Press); SetSlide(Slide.None); CallEventHandler();
				m_moveAccu = 0; m_moveStartPos = Input.mousePosition;
				return true;
			}
		}else if ( Input.GetMouseButtonUp(0) ){//mouse released
			if ( State.Press == m_state ){
				SetState(State.Release);
				// A net move of at least m_slideAck reports Right or Left. A move within
				// m_releaseAck then reports a plain release with no slide. Moves between the two
				// thresholds report only the slide.
				if( m_slideAck <= m_moveAccu ){
					SetSlide(Slide.Right); CallEventHandler();
				}else if( m_moveAccu <= -m_slideAck ){
					SetSlide(Slide.Left); CallEventHandler();
				}
				if( -m_releaseAck <= m_moveAccu && m_moveAccu <= m_releaseAck ){
					SetSlide(Slide.None); CallEventHandler();
				}else{
					SetSlide(Slide.None);
				}

				m_moveAccu = 0; m_moveStartPos = Input.mousePosition;
				return true;
			}
		}else{//mouse move
			if ( State.Press == m_state ){
				Vector3 newPos = Input.mousePosition;
				// Sums the signed horizontal movement since the press.
				m_moveAccu += newPos.x - m_moveStartPos.x;
				m_moveStartPos = newPos;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Handles only single touches; any other touch count falls through to Reset.
	/// </summary>
	protected bool TabHandler()
	{

		if( Input.touchCount == 1 ){	//tab touch began
			if( Input.GetTouch(0).phase == TouchPhase.Began ){
				if ( State.Press != m_state ){
					SetState(State.Press); SetSlide(Slide.None); CallEventHandler();
					m_moveAccu = 0; m_moveStartPos = Input.GetTouch(0).position;
					return true;
				}
			}
		}

		if( Input.touchCount == 1 ){
			if(  Input.GetTouch(0).phase == TouchPhase.Moved
			  || Input.GetTouch(0).phase == TouchPhase.Stationary ){//tab move 
				if ( State.Press == m_state ){
					Vector3 newPos = Input.GetTouch(0).position;
					m_moveAccu += newPos.x - m_moveStartPos.x;
					m_moveStartPos = newPos;
					return true;
				}
			}
		}
		if( Input.touchCount == 1 ){
			if( Input.GetTouch(0).phase == TouchPhase.Ended ){//tab end
				if ( State.Press == m_state ){
					SetState(State.Release);
					if( m_slideAck <= m_moveAccu ){
						SetSlide(Slide.Right); CallEventHandler();
					}else if( m_moveAccu <= -m_slideAck ){
						SetSlide(Slide.Left);  CallEventHandler();
					}
					if( -m_releaseAck <= m_moveAccu && m_moveAccu <= m_releaseAck ){
						SetSlide(Slide.None); CallEventHandler();
					}else{
						SetSlide(Slide.None);
					}
					m_moveAccu = 0; m_moveStartPos = Input.GetTouch(0).position;
					return true;
				}
			}
		}

		return false;
	}

	/// <summary>
	/// With m_invokeOnRelease set, handlers run only in the Release state. The named method is
	/// called at once through reflection, so it reads the current slide state.
	/// </summary>
	private void CallEventHandler()
	{
		bool invokeok = true;

		if( m_invokeOnRelease && m_state != State.Release )
		{
			invokeok = false;
		}

		if( invokeok == true )
		{
			if ( null != scriptWithMethodToInvoke )
			{
				MethodInfo method = null;
				if( null != methodToInvoke ){
					method = scriptWithMethodToInvoke.GetType().GetMethod( methodToInvoke,
						BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
						null, System.Type.EmptyTypes, null );
				}
				if( null != method ){
					method.Invoke( scriptWithMethodToInvoke, null );
				}
			}

			if( scriptToInvokeEx != null )
			{
				scriptToInvokeEx.OnInputEx(gameObject);
			}
		}
	}
}

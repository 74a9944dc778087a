/*
 * A four-state button control (normal, over, active, disabled) that turns pointer events into
 * state changes. On each change it switches its own animation and every layer sprite to the
 * matching state, then starts the transition chosen from the old and new states. Start must run
 * first in play mode: it fills stateIndices from the layers and adds each layer to the transitions
 * of the states it can show. When the configured event arrives, or any event while active with
 * repeat set, it invokes the named method after the delay and calls the change delegate. Optional
 * extras are a highlight (scale to 1.1, additive material, tint) while active, and flashing
 * between normal and active every 0.2 seconds.
 */
using UnityEngine;

[AddComponentMenu("EZ GUI/Controls/Button")]
public class UIButtonExtLight : AutoSpriteControlBase
{
	#region constants

	/// <summary>
	/// The values index states, stateLabels, transitions, animations and the columns of
	/// stateIndices, so their order must match those arrays.
	/// </summary>
	public enum CONTROL_STATE
	{ 
		NORMAL,
		OVER,
		ACTIVE,
		DISABLED
	};

	#endregion

	[HideInInspector]
	public TextureAnim[] states = new TextureAnim[]
	{
		new TextureAnim("Normal"),
		new TextureAnim("Over"),
		new TextureAnim("Active"),
		new TextureAnim("Disabled"),
	};

	[HideInInspector]
	public string[] stateLabels = new string[] { "[\"]", "[\"]", "[\"]", "[\"]" };

	/// <summary>
	/// Read only in Start to build the highlight material, so it has to be set before Start runs.
	/// </summary>
	public bool _highlightOnActive;

	/// <summary>
	/// When true, Update flips the control between NORMAL and ACTIVE every 0.2 seconds.
	/// </summary>
	public bool _FlashBG = false;
	/// <summary>
	/// Base shader for the highlight copy; Start appends " Gray CG" when the shared shader's name
	/// contains "Gray".
	/// </summary>
	private const string highlightShader = "Mobile/Transparent/Vertex Color Const Additive";

	protected CONTROL_STATE m_ctrlState = CONTROL_STATE.NORMAL;

	/// <summary>
	/// The transition started most recently; the next SetControlState either stops it or queues a
	/// follow-up behind it.
	/// </summary>
	private EZTransition prevTransition = null;

	public MonoBehaviour scriptWithMethodToInvoke; // the object that contains the method we want to invoke when this button is pressed
	public string methodToInvoke; // the name of the method to invoke when this button is pressed

	public float delay; // an optional delay to wait before invoking the specified method
	public POINTER_INFO.INPUT_EVENT whenToInvoke = POINTER_INFO.INPUT_EVENT.TAP;

	public AudioSource soundOnOver;
	public AudioSource soundOnClick;


	public bool repeat; // if true this button automatically repeats just as long as the pointer is on it

	public bool alwaysFinishActiveTransition; // if true then it will always let the active transition run to completion, otherwise the active transition may be stopped funny if a higher priority transition fires

	/// <summary>
	/// True while RunFollowupTrans is registered on prevTransition's end, so QueueTransition
	/// registers it only once.
	/// </summary>
	protected bool transitionQueued;
	protected EZTransition nextTransition;

	protected int[,] stateIndices; // holds the indices of the animations for each state of each sprite layer. CONTRACT: stateIndices.length = number of layers; (stateIndices.length > 0 || layers.length > 0)

	/// <summary>
	/// The outer index is the target state, and the order of each inner list is the order of
	/// indices DetermineNextTransition returns.
	/// </summary>
	[HideInInspector]
	public EZTransitionList[] transitions = new EZTransitionList[]
	{
		new EZTransitionList( // Normal state
			new EZTransition[] 
			{ 
				new EZTransition( "From Over" ),
				new EZTransition( "From Active" ),
				new EZTransition( "From Disabled" )
			}
		),
		new EZTransitionList( // Over state
			new EZTransition[] 
			{ 
				new EZTransition( "From Normal" ),
				new EZTransition( "From Active" )
			}
		),
		new EZTransitionList( // Active state
			new EZTransition[] 
			{ 
				new EZTransition( "From Normal" ),
				new EZTransition( "From Over" )
			}
		),
		new EZTransitionList( // Disabled state
			new EZTransition[] 
			{ 
				new EZTransition( "From Normal" ),
				new EZTransition( "From Over" ),
				new EZTransition( "From Active" )
			}
		) 
	};

	public SpriteRoot[] layers = new SpriteRoot[0];
	
	/// <summary>
	/// Either the shared material itself, when its shader already contains "Const Additive", or a
	/// copy of it with the highlight shader.
	/// </summary>
	Material _highlightMaterial;

	Material _sharedMaterial;

	/// <summary>
	/// Non-null while a highlight scale animation runs; its completion delegate clears it.
	/// </summary>
	protected AnimateScale _transitScale;

	/// <summary>
	/// UPPER_LEFT only while Highlight has temporarily switched the anchor; TEXTURE_OFFSET means
	/// RestoreAnchor has nothing to undo.
	/// </summary>
	SpriteRoot.ANCHOR_METHOD _previousAnchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;

	public Color _highlightColor = new Color(0.2f,0.2f,0.2f, 1f);
	/// <summary>
	/// Colour before the highlight, captured only when no scale animation was running, so pressing
	/// again mid-animation keeps the true original.
	/// </summary>
	Color _originalColor = Color.black;

	private float m_curTime = 0f;

	/// <summary>
	/// Which state the next flash toggle applies: false sets NORMAL, true sets ACTIVE.
	/// </summary>
	private bool m_bChange = false;

	/// <summary>
	/// Set by SetControlEnable; while false, the method is not invoked and no highlight is drawn,
	/// even if the state changes.
	/// </summary>
	private bool m_bControlEnable = true;
	
	public CONTROL_STATE controlState
	{
		get { return m_ctrlState; }
	}
	
	// true if this control is enabled for user input 
	public override bool controlIsEnabled
	{
		get { return m_controlIsEnabled; }
		
		set
		{
			// Disabling always goes to DISABLED, but enabling resets to NORMAL only when the
			// control was disabled before, so enabling an enabled control keeps its current state.
			bool wasEnabled = m_controlIsEnabled;

			m_controlIsEnabled = value; // we want to set this directly here, otherwise recursion problems might occur
			if(!value) // if set to disabled
				SetControlState(CONTROL_STATE.DISABLED);
			else if(!wasEnabled) // if set to enabled
				SetControlState(CONTROL_STATE.NORMAL);
		}
	}

	public override TextureAnim[] States
	{
		get { return states; }
		set { states = value; }
	}

	public override string GetStateLabel( int index )
	{
		return stateLabels[index];
	}

	public override EZTransitionList GetTransitions( int index )
	{
		// Out-of-range indices give null instead of throwing.
		if( index >= transitions.Length )
			return null;
		return transitions[index];
	}

	public override void SetStateLabel( int index, string label )
	{
		stateLabels[index] = label;
	}

	public override EZTransitionList[] Transitions
	{
		get { return transitions; }
		set { transitions = value; }
	}
	
	
	public override void OnInput( ref POINTER_INFO ptr )
	{
		if (deleted)
			return;
		
		// Must be usable (active, not a cursor point, not a drag and drop point, and not disabled) to benefit from user input 
		if( !m_controlIsEnabled || IsHidden() )
		{
			base.OnInput( ref ptr );
			return;
		}
		
		// The same checks run again after the delegate, because the delegate may disable or hide
		// the control.
		if( null != inputDelegate )
			inputDelegate( ref ptr );
		
		if( !m_controlIsEnabled || IsHidden() )
		{
			base.OnInput( ref ptr );
			return;
		}
		
		switch( ptr.evt )
		{
		case POINTER_INFO.INPUT_EVENT.MOVE:
			// Only entering OVER changes state, so the hover sound plays once per hover rather
			// than on every move.
			if(m_ctrlState != CONTROL_STATE.OVER)
			{
				SetControlState( CONTROL_STATE.OVER);
				if(soundOnOver != null) 
					soundOnOver.PlayOneShot(soundOnOver.clip);
			}
			break;
		case POINTER_INFO.INPUT_EVENT.PRESS:
		case POINTER_INFO.INPUT_EVENT.DRAG:
			SetControlState(CONTROL_STATE.ACTIVE);
			break;
		case POINTER_INFO.INPUT_EVENT.TAP:
		case POINTER_INFO.INPUT_EVENT.RELEASE:
			// we activate OVER by default on release, even if the button is draggable. We want the OVER event
			// every time we release the pointer, just in case somebody is relying on it.
			if( ptr.type != POINTER_INFO.POINTER_TYPE.TOUCHPAD &&
			    ptr.hitInfo.collider == collider)
				SetControlState( CONTROL_STATE.OVER );
			else
			{
				// Touch input has no hover, and a release whose hit collider is not this one ends
				// away from the button, so both fall back to NORMAL.
				SetControlState( CONTROL_STATE.NORMAL );
			}
			break;
		case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
		case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			SetControlState( CONTROL_STATE.NORMAL );
			break;
		}
		
		// must activate the collider, etc, so we do these things after the flash press stuff
		base.OnInput( ref ptr );
		
		// Without repeat, only whenToInvoke fires the action; with repeat, every event received
		// while ACTIVE fires it, e.g. each DRAG while held, though the click sound still plays
		// only on whenToInvoke.
		if( !repeat && ptr.evt != whenToInvoke )
			return;
		else if( repeat && m_ctrlState != CONTROL_STATE.ACTIVE )
			return;
		
		if(ptr.evt == whenToInvoke && soundOnClick != null)
			soundOnClick.PlayOneShot(soundOnClick.clip);
		
		if(scriptWithMethodToInvoke != null && m_bControlEnable == true)
			scriptWithMethodToInvoke.Invoke(methodToInvoke, delay);

		if( null != changeDelegate )
			changeDelegate( this );
	}
	
	/// <summary>
	/// Managed sprites are drawn by their manager, so its renderer is returned (null when no
	/// manager is set); Start, Highlight and RestoreLook swap materials through this property.
	/// </summary>
	public new Renderer renderer
	{ 
		get
		{
			if( Managed )
				return ( manager != null ) ? manager.renderer : null; 
			return base.renderer;
		}
	
	}
	
	//===============================================================
	// Functions
	//===============================================================  
	public override void Start()
	{
		if( m_started )
			return;
		
		if(_highlightOnActive)
		{
			// create the highlight material
			_sharedMaterial = renderer.sharedMaterial;
			string sharedShaderName = _sharedMaterial.shader.name;
			// A shader that is already additive is reused as is, so no extra material is created.
			if(sharedShaderName.IndexOf("Const Additive") != -1)
			{
				_highlightMaterial = _sharedMaterial;
			}
			else
			{
				_highlightMaterial = new Material(_sharedMaterial);

				string shaderName = highlightShader;
				if(sharedShaderName.IndexOf("Gray") != -1)
					shaderName += " Gray CG";
				_highlightMaterial.shader = Shader.Find(shaderName);
			}

		}
		base.Start();

		// Layer and transition setup happens only in play mode; in the editor only the base setup
		// runs.
		if( Application.isPlaying )
		{
			aggregateLayers = new SpriteRoot[1][];
			aggregateLayers[0] = layers;

			// The button is the main subject of every entry in the default lists (three, two, two
			// and three entries).
			transitions[0].list[0].MainSubject = gameObject;
			transitions[0].list[1].MainSubject = gameObject;
			transitions[0].list[2].MainSubject = gameObject;
			transitions[1].list[0].MainSubject = gameObject;
			transitions[1].list[1].MainSubject = gameObject;
			transitions[2].list[0].MainSubject = gameObject;
			transitions[2].list[1].MainSubject = gameObject;
			transitions[3].list[0].MainSubject = gameObject;
			transitions[3].list[1].MainSubject = gameObject;
			transitions[3].list[2].MainSubject = gameObject;

			// One row per layer and one column per CONTROL_STATE; -1 means that layer has no
			// animation for that state.
			stateIndices = new int[layers.Length, 4];

			for( int i = 0; i < layers.Length; ++i )
			{
				if( null == layers[i] )
				{
					Debug.LogError( "A null layer sprite was encountered on control \"" + name + "\". " +
					               "Please fill in the layer reference, or remove the empty element." );
					continue;
				}

				stateIndices[i,0] = layers[i].GetStateIndex( "normal" );
				stateIndices[i,1] = layers[i].GetStateIndex( "over" );
				stateIndices[i,2] = layers[i].GetStateIndex( "active" );
				stateIndices[i,3] = layers[i].GetStateIndex( "disabled" );

				// A layer joins only the transitions of states it has an animation for, so
				// transitions never drive a layer that stays hidden in that state.
				if(stateIndices[i,0] != -1) {
					transitions[0].list[0].AddSubSubject(layers[i].gameObject);
					transitions[0].list[1].AddSubSubject(layers[i].gameObject);
					transitions[0].list[2].AddSubSubject(layers[i].gameObject);
				}
				if(stateIndices[i,1] != -1) {
					transitions[1].list[0].AddSubSubject(layers[i].gameObject);
					transitions[1].list[1].AddSubSubject(layers[i].gameObject);
				}
				if(stateIndices[i,2] != -1) {
					transitions[2].list[0].AddSubSubject(layers[i].gameObject);
					transitions[2].list[1].AddSubSubject(layers[i].gameObject);
				}
				if(stateIndices[i,3] != -1) {
					transitions[3].list[0].AddSubSubject(layers[i].gameObject);
					transitions[3].list[1].AddSubSubject(layers[i].gameObject);
					transitions[3].list[2].AddSubSubject(layers[i].gameObject);
				}

				// Shows the layer in the current state, or hides it if it cannot show that state.
				if( stateIndices[i,(int)m_ctrlState] != -1 )
					layers[i].SetState( stateIndices[i,(int)m_ctrlState] );
				else
					layers[i].Hide( true );
			}

			// Make sure that new buttons have a collider
			if( collider == null )
				AddCollider();
	
			SetState( (int)m_ctrlState );
		}

		// must put this after the call to Base.Start which will properly setup this control for managed use.
		if( managed && m_hidden ) // now it's safe to call Hide on ourself if it was hidden in the editor while managed
			Hide( true );
		
	}

	protected override void OnDisable()
	{
		// Detaches any queued follow-up first, so it cannot start on a disabled control.
		base.OnDisable();

		if( transitionQueued )
		{
			nextTransition.RemoveTransitionEndDelegate(RunFollowupTrans);
			transitionQueued = false;
		}

		if( EZAnimator.Exists() && !deleted )
		{
			// Turned off briefly so the reset below starts its transition at once instead of
			// queuing behind an active one, and restored afterwards.
			bool prevFinishActive = alwaysFinishActiveTransition;
			alwaysFinishActiveTransition = false;

			if( controlState == CONTROL_STATE.DISABLED )
				SetControlState( CONTROL_STATE.DISABLED );
			else
				SetControlState( CONTROL_STATE.NORMAL );

			if( prevTransition != null && prevTransition.IsRunning() )
				prevTransition.End();

			alwaysFinishActiveTransition = prevFinishActive;

			// Halts every animation on this object, then the highlight look and the scale are put
			// back to their defaults.
			EZAnimator.instance.Stop(gameObject, false );

			if(_transitScale != null)
				RestoreLook();

			transform.localScale = Vector3.one;
		}
		
		prevTransition = null;
	}
	
	public override void Copy(SpriteRoot s )
	{
		Copy( s, ControlCopyFlags.All );
	}
	
	public override void Copy( SpriteRoot s, ControlCopyFlags flags )
	{
		base.Copy( s, flags );
		
		// The base copy always runs; the button-specific fields are copied only from another
		// UIButtonExtLight, in the groups the flags select.
		if(!(s is UIButtonExtLight))
			return;
		
		UIButtonExtLight c = (UIButtonExtLight)s;

		if( (flags & ControlCopyFlags.State) == ControlCopyFlags.State )
		{
			prevTransition = c.prevTransition;

			// Outside play mode the state is not applied, since the layers and stateIndices are
			// set up only in play mode.
			if( Application.isPlaying )
				SetControlState( c.controlState );
		}


		if( (flags & ControlCopyFlags.Invocation) == ControlCopyFlags.Invocation )
		{
			scriptWithMethodToInvoke = c.scriptWithMethodToInvoke;
			methodToInvoke = c.methodToInvoke;
			whenToInvoke = c.whenToInvoke;
			delay = c.delay;
		}

		if( (flags & ControlCopyFlags.Sound) == ControlCopyFlags.Sound )
		{
			soundOnOver = c.soundOnOver;
			soundOnClick = c.soundOnClick;
		}

		if( (flags & ControlCopyFlags.Settings) == ControlCopyFlags.Settings )
		{
			repeat = c.repeat;
		}
	}
	
	public void SetControlState( CONTROL_STATE s )
	{
		// Setting the current state again does nothing: no animation, layer update or transition.
		if( m_ctrlState == s )
			return;
		
		int oldState = (int)m_ctrlState;

		m_ctrlState = s;

		// The control's own animation switches only if that state has frames; otherwise the last
		// one stays.
		if( animations[(int)s].GetFrameCount() > 0 )
			SetState( (int)s );
		
		UseStateLabel( (int)s );
		
		// Any state other than DISABLED re-enables input, so flashing or SetControlState(NORMAL)
		// also re-enables the control.
		m_controlIsEnabled = s != CONTROL_STATE.DISABLED;
		UpdateCollider();

		// set the proper state for each sprite layer
		for( int i = 0; i < layers.Length; ++i )
		{
			if( stateIndices[i,(int)s] != -1 )
			{
				layers[i].Hide( false );
				layers[i].SetState( stateIndices[i,(int)s] );
			}
			else
				layers[i].Hide( true );
		}

		// start transition
		if( alwaysFinishActiveTransition && (prevTransition == transitions[2].list[0] || prevTransition == transitions[2].list[1]) )
		{
			if(_highlightOnActive && m_bControlEnable == true)
				Highlight( (int)s, oldState );
			// The highlight changes now, but the transition waits for the running Active one to
			// end and is chosen as if leaving ACTIVE; e.g. ACTIVE to OVER queues "From Active".
			QueueTransition( (int)s, (int)CONTROL_STATE.ACTIVE );
		}
		else
		{
			if( prevTransition != null )
				prevTransition.StopSafe();
			// Otherwise the previous transition is stopped and the new one starts at once.
			StartTransition( (int)s, oldState );
		}
	}

	// Ends a highlight: the anchor, material and colour go back to how they were before the press.
	void RestoreLook()
	{
		RestoreAnchor();

		// Clearing this marks the highlight as over, so the next press captures the colour anew.
		_transitScale = null;
		if(renderer != null)
			renderer.sharedMaterial = _sharedMaterial;
		SetColor(_originalColor);
	}

	/// <summary>
	/// Undoes Highlight's anchor switch; e.g. width 100 and height 40 moves the button by (-50,
	/// +20) and sets UPPER_LEFT again.
	/// </summary>
	void RestoreAnchor()
	{
		if(_previousAnchor == SpriteRoot.ANCHOR_METHOD.UPPER_LEFT)
		{
			this.SetAnchor(_previousAnchor);
			transform.position -= new Vector3(width * 0.5f, height * -0.5f, 0);
			_previousAnchor = SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET;
		}
			
	}

	/// <summary>
	/// Reacts only to entering state 2 (ACTIVE) or leaving it; other changes leave the look alone.
	/// </summary>
	public void Highlight(int newState, int prevState)
	{
		if(newState == 2)
		{

			// scale the button
			renderer.sharedMaterial = _highlightMaterial;
			bool wasScaling = _transitScale != null;
			if(_transitScale != null)
				_transitScale.Stop();
			
			// Scaling should happen about the centre, so an upper-left anchor becomes
			// TEXTURE_OFFSET and the position shifts by half the width right and half the height
			// down.
			if(anchor == SpriteRoot.ANCHOR_METHOD.UPPER_LEFT)
			{
				this.SetAnchor(SpriteRoot.ANCHOR_METHOD.TEXTURE_OFFSET);
				transform.position += new Vector3(width * 0.5f, height * -0.5f, 0);
				_previousAnchor = SpriteRoot.ANCHOR_METHOD.UPPER_LEFT;
			}
			
			// Springs the scale to 1.1 in x and y; the completion delegate only clears
			// _transitScale and keeps the highlight.
			_transitScale = AnimateScale.Do(this.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.1f, 1.1f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.1f, 0, null, delegate(EZAnimation anim) {
				_transitScale = null;
			});

			// highlight the color
			if(!wasScaling)
				_originalColor = color;
			SetColor(_highlightColor);
		}
		else if(prevState == 2)
		{
			if(_transitScale != null)
				_transitScale.Stop();
			
			// Springs back to scale 1, and only when that animation completes are the anchor,
			// material and colour restored.
			_transitScale = AnimateScale.Do(this.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(1.0f, 1.0f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Spring), 0.1f, 0, null, delegate(EZAnimation anim) {
				RestoreLook();
			});
		}
	}

	/// <summary>
	/// A paused app drops any running scale animation and snaps the scale back to one.
	/// </summary>
	private void OnApplicationPause(bool paused) {
		if(paused) {
			if(_transitScale != null) {
				_transitScale.Stop();
				_transitScale = null;
				transform.localScale = Vector3.one;
			}
		}
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		if (_highlightOnActive)
			transform.localScale = Vector3.one;
	}


	/// <summary>
	/// Returns the position in transitions[newState].list of the entry named after prevState, e.g.
	/// NORMAL from ACTIVE gives 1; pairs with no entry, such as OVER from DISABLED, give 0.
	/// </summary>
	protected int DetermineNextTransition( int newState, int prevState )
	{
		int index = 0;
		switch( newState )
		{
		case (int)CONTROL_STATE.NORMAL:
			switch( prevState )
			{
			case (int)CONTROL_STATE.OVER:
				index = 0;
				break;
			case (int)CONTROL_STATE.ACTIVE:
				index = 1;
				break;
			case (int)CONTROL_STATE.DISABLED:
				index = 2;
				break;
			}
			break;
		case (int)CONTROL_STATE.OVER:
			switch( prevState )
			{
			case (int)CONTROL_STATE.NORMAL:
				index = 0;
				break;
			case (int)CONTROL_STATE.ACTIVE:
				index = 1;
				break;
			}
			break;
		case (int)CONTROL_STATE.ACTIVE:
			switch( prevState )
			{
			case (int)CONTROL_STATE.NORMAL:
				index = 0;
				break;
			case (int)CONTROL_STATE.OVER:
				index = 1;
				break;
			}
			break;
		case (int)CONTROL_STATE.DISABLED:
			switch( prevState )
			{
			case (int)CONTROL_STATE.NORMAL:
				index = 0;
				break;
			case (int)CONTROL_STATE.OVER:
				index = 1;
				break;
			case (int)CONTROL_STATE.ACTIVE:
				index = 2;
				break;
			}
			break;
		}
		
		return index;
	}

	protected void StartTransition( int newState, int prevState )
	{
		// The highlight runs before the transition starts, both driven by the same old and new
		// states.
		if(_highlightOnActive && m_bControlEnable == true)
		{
			Highlight(newState, prevState);
		}
		int index = DetermineNextTransition( newState, prevState );
		
		prevTransition = transitions[newState].list[index];
		prevTransition.Start();
	}

	protected void QueueTransition( int newState, int prevState )
	{
		if(deleted)
			return;

		// Each call replaces nextTransition, so only the latest queued transition runs when the
		// current one ends.
		nextTransition = transitions[newState].list[DetermineNextTransition( newState, prevState )];

		if(!transitionQueued)
			prevTransition.AddTransitionEndDelegate(RunFollowupTrans);
		transitionQueued = true;
	}

	/// <summary>
	/// Called when prevTransition ends; unregisters itself, then makes the queued transition
	/// current and starts it.
	/// </summary>
	protected void RunFollowupTrans(EZTransition trans)
	{
		if(deleted)
		{
			trans.RemoveTransitionEndDelegate(RunFollowupTrans);
			return;
		}

		prevTransition = nextTransition;
		nextTransition = null;

		trans.RemoveTransitionEndDelegate(RunFollowupTrans);
		transitionQueued = false;

		if(prevTransition != null)
			prevTransition.Start();
	}


	public override void InitUVs()
	{
		// Seeds frameInfo from the first frame of the Normal state before the base computes UVs.
		if(states[0].spriteFrames.Length > 0)
			frameInfo.Copy(states[0].spriteFrames[0]);
		base.InitUVs();
	}
	
	// creates a new button with proper defaults
	public static UIButtonExtLight Create( string name, Vector3 pos )
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		return (UIButtonExtLight)go.AddComponent( typeof(UIButtonExtLight) );
	}

	/// <summary>
	/// Same as the overload above, with an initial rotation as well.
	/// </summary>
	public static UIButtonExtLight Create( string name, Vector3 pos, Quaternion rotation )
	{
		GameObject go = new GameObject(name);
		go.transform.position = pos;
		go.transform.rotation = rotation;
		return (UIButtonExtLight)go.AddComponent( typeof(UIButtonExtLight) );
	}

	public override void DrawPreTransitionUI(int selState, IGUIScriptSelector gui )
	{
        // Editor hook that picks the target script and method name before the transition settings
        // are drawn.
        scriptWithMethodToInvoke = gui.DrawScriptSelection(scriptWithMethodToInvoke, ref methodToInvoke);
	}

	/// <summary>
	/// Unlike controlIsEnabled, this also stops invocation and highlighting while false, and
	/// enabling always resets to NORMAL.
	/// </summary>
	public void SetControlEnable(bool bEnable)
	{
		m_bControlEnable = bEnable;
		
		if(bEnable == false)
		{
			SetControlState( CONTROL_STATE.DISABLED );
		}
		else
		{
			SetControlState( CONTROL_STATE.NORMAL );
		}
	}
	
	private void Update()
	{
		if(_FlashBG == false)
		{
			
			return;
		}
		else
		{
			float curTime = Time.time;
			
			// m_curTime starts at 0, so the first toggle happens once Time.time reaches 0.2, then
			// NORMAL and ACTIVE alternate every 0.2 seconds.
			if( ( curTime - m_curTime ) >= 0.2f )
			{
				if(m_bChange == false)
				{
					SetControlState( CONTROL_STATE.NORMAL );
				}
				else
				{
					SetControlState( CONTROL_STATE.ACTIVE );
				}
				
				m_curTime = curTime;
				m_bChange = !m_bChange;
			}
		}
	}
}

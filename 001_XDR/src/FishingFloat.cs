/*
 * Controls the fishing float: it plays the cast animation, with a one-time camera punch, and moves
 * the float down on a bite or failed hook and back up on release. Each vertical move is a relative
 * iTween MoveBy, so the float's height depends on the sequence of calls. The state field records
 * whether the float has already sunk.
 */
using UnityEngine;

public class FishingFloat : MonoBehaviour 
{
	public Animation animationTarget	= null;
	public eFishingFloatState state		= eFishingFloatState.eNormal;
		
	public float distBait				= -0.5f;
	public bool isPunchCamera			= false;
	
	void Start () 
	{
		this.state = eFishingFloatState.eNormal;
		
		if ( animationTarget == null )
		{
			// When no Animation is assigned, it is taken from an animated child, and Update does
			// nothing if none is found.
			GameObject animObj = UtilityFunction.GetChildAnimationObject( this.gameObject );
			if ( animObj == null )
				return;
			
			animationTarget = animObj.GetComponent<Animation>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if ( animationTarget == null )
			return;

		if ( animationTarget.IsPlaying( "casting" ) == true )
		{
			// The camera punch fires once per cast, after 5% of the casting clip has played.
			// Casting resets the flag for the next cast.
			if ( animationTarget[ "casting" ].normalizedTime  > 0.05f && isPunchCamera == false )
			{
				Vector3 amount = new Vector3( 0, 0.5f, 0 );
				iTween.PunchPosition( GameManager.GetInstance().zoomCamera.gameObject, amount, 2.0f );
				
				isPunchCamera = true;
			}

			if ( animationTarget[ "casting" ].normalizedTime >= 1.0f )
			{
				animationTarget.CrossFade( "idle" );
			}
		}
	}
	
	public void Bait()
	{
		// The move is relative, so with the default distBait of -0.5 the float sinks half a unit
		// from wherever it is. The ripple is placed at y = 0, the water surface.
		iTween.MoveBy( this.gameObject, new Vector3( 0.0f, distBait, 0.0f ), 1.0f );
		
		state = eFishingFloatState.eBait;
	
		Vector3 position = this.transform.position;
		position.y = 0.0f;		
		EffectManager.GetInstance().AddEffect( eEffectType.eRippleBite, position );
		
		// 소리 재생
		// 물고기가 훅킹 할 때 물이랑 닿아 생기는 효과
		SoundManager.GetInstance().Play( "fish_zzii", false, false, false );
	}
	
	public void Casting()
	{
		isPunchCamera = false;
		
		this.AnimationPlay( "casting" );
		
		state = eFishingFloatState.eNormal;
		
		// 소리 재생
		SoundManager.GetInstance().Play( "fish_float", false, false, false );
	}
	
	public void HookingFail()
	{
		// This guard keeps the float from sinking a second time when a bite has already pulled it
		// under.
		if ( state == eFishingFloatState.eBait )
			return;
		
		iTween.MoveBy( this.gameObject, new Vector3( 0.0f, distBait, 0.0f ), 1.0f );
		
		state = eFishingFloatState.eBait;
		
		Vector3 position = this.transform.position;
		position.y = 0.0f;
		EffectManager.GetInstance().AddEffect( eEffectType.eRippleHookingFail, position );
	}
	
	public void Release()
	{
		// Rises by a fixed 1 unit regardless of distBait. After one default bite, the float ends
		// 0.5 above where it started.
		iTween.MoveBy( this.gameObject, new Vector3( 0.0f, 1.0f, 0.0f ), 1.0f );
	}
	
	public void Punch()
	{
		Vector3 amount = new Vector3( 0.0f, -0.1f, 0.0f );
		
		iTween.PunchPosition( this.gameObject, amount, 1.0f );
	}
	
	public void PositioningInCasting( float dist )
	{
		Player player = GameManager.GetInstance().player;
		if ( player == null )
		{
			Debug.LogError( "FishingFloat.PositioningInCasting() player is null" );
			return;
		}
		
		Vector3 pos = new Vector3();
		pos = player.GetPlayerModelTransform().position + player.GetPlayerModelTransform().forward * dist;
		// Places the float dist units along the player's facing, flattened to the water surface.
		pos.y = 0.0f;
		
		this.gameObject.transform.position = pos;
	}	

	public void AnimationPlay( string name )
    {
		if ( animationTarget && animationTarget[ name ] )
		{
			animationTarget.CrossFade( name );
		}
    }
}

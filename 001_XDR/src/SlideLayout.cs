/*
 * Slides UI pieces between an offset start position and their laid-out position, and can drive
 * every enabled, non-independent instance at once. Each instance records its current local
 * position as the destination on every base update. MoveToStart and StepOut place or animate it at
 * that destination plus an offset, and StepIn animates it back. The static set is filled in
 * OnEnable and emptied in OnDisable, so the All methods reach only enabled members. StepInAll and
 * StepOutAll call their callback once the number of finished animations equals the set's size.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SlideLayout : CAlign
{

	/// <summary>
	/// Registry read by the All methods; members with _independent set never join it.
	/// </summary>
	private static HashSet<SlideLayout> _instances = new HashSet<SlideLayout>();
	
	/// <summary>
	/// When set, _deltaPos is read as a fraction of m_cameraSize rather than in local units.
	/// </summary>
	public bool _deltaPosNormal;

	public Vector3 _deltaPos = Vector3.zero;

	public float duration = 1f;

	public float _delay;

	public bool _independent = false;

	[NonSerialized]
	public EZAnimation.EASING_TYPE _stepOutEasingType = EZAnimation.EASING_TYPE.BACK_OUT;

	/// <summary>
	/// Laid-out position that StepIn returns to and that offsets are measured from. It is
	/// overwritten with the current local position on every OnUpdate.
	/// </summary>
	private Vector3 _dest = Vector3.zero;

	protected override void Awake() {
		base.Awake();
		// Snaps to the offset start position so a later StepIn has somewhere to slide from.
		MoveToStart();
	}

	protected override void OnUpdate() {
		base.OnUpdate();
		_dest = transform.localPosition;
	}

	public static void StepInAll( Action complete ) {
		if( _instances.Count == 0 ) {
			// With nothing registered the callback still runs, immediately.
			if( complete != null ) complete();
			return;
		}
		// Completions are counted in a shared closure and compared with the set's size at the
		// moment each animation ends.
		int count = 0;
		EZAnimation.CompletionDelegate del = null;
		// Without a callback the instances animate with a null delegate.
		if ( complete != null ) {
			del = delegate( EZAnimation anim ) {
				if ( ++count == _instances.Count ) {
					if ( complete != null ) {
						complete();
					}
				}
			};
		}

		using( var enumerator = _instances.GetEnumerator() ) {
			while( enumerator.MoveNext() ) {
				if( enumerator.Current == null ) continue;
				enumerator.Current.StepIn( del );
			}
		}
	}

	public static void MoveToFinishAll() {
		using( var enumerator = _instances.GetEnumerator() ) {
			while( enumerator.MoveNext() ) {
				if( enumerator.Current == null ) continue;
				enumerator.Current.MoveToFinish();
			}
		}
	}

	public static void MoveToStartAll() {
		using( var enumerator = _instances.GetEnumerator() ) {
			while( enumerator.MoveNext() ) {
				if( enumerator.Current == null ) continue;
				enumerator.Current.MoveToStart();
			}
		}
	}

	public static void StepOutAll( Action complete ) {
		if( _instances.Count == 0 ) {
			if( complete != null ) complete();
			return;
		}
		
		int count = 0;
		using( var enumerator = _instances.GetEnumerator() ) {
			while( enumerator.MoveNext() ) {
				if( enumerator.Current == null ) continue;

				// An instance with zero _deltaPos calls this delegate at once with null, so it
				// counts toward the total immediately.
				enumerator.Current.StepOut( delegate( EZAnimation anim ) {
					if( ++count == _instances.Count ) {
						if( complete != null ) complete();
					}
				} );
			}
		}
	}

	public static HashSet<SlideLayout> instances {
		get {
			return _instances;
		}
	}

	protected void OnEnable() {
		if(_independent == false) _instances.Add( this );
	}

	protected void OnDisable() {
		if(_independent == false) _instances.Remove( this );
	}

	public void StepOut( EZAnimation.CompletionDelegate complete ) {

		if( _deltaPos != Vector3.zero ) {
			Vector3 moveTo;
			if(_deltaPosNormal) {
				// Example: camera size (10, 6) and _deltaPos (-1, 0, 0) give a target 10 units
				// left of _dest; z is never scaled.
				moveTo = _dest + new Vector3( m_cameraSize.x * _deltaPos.x, m_cameraSize.y * _deltaPos.y, 0f );
			} else {
				moveTo = _dest + _deltaPos;
			}
			// The out-slide uses _stepOutEasingType, which is not serialized and so is set from
			// code. StepIn is fixed to BACK_OUT.
			AnimatePosition.Do( gameObject,
			                   EZAnimation.ANIM_MODE.To,
			                   moveTo,
			                   EZAnimation.GetInterpolator( _stepOutEasingType ),
			                   duration,
			                   _delay,
			                   null,
			                   complete );
		}
		else {
			// There is nothing to move, so completion is reported at once with no animation.
			if( complete != null ) complete( null );
		}
	}

	public void StepIn( EZAnimation.CompletionDelegate complete ) {
		if( _deltaPos != Vector3.zero ) {
			AnimatePosition.Do( gameObject,
			                   EZAnimation.ANIM_MODE.To,
			                   _dest,
			                   EZAnimation.GetInterpolator( EZAnimation.EASING_TYPE.BACK_OUT ),
			                   duration,
			                   _delay,
			                   null,
			                   complete );
		}
		else {
			if( complete != null ) complete( null );
		}
	}

	public void MoveToFinish() {
		// Jumps without animating and pairs with MoveToStart for instant show and hide.
		transform.localPosition = _dest;
	}

	public void MoveToStart() {
		Vector3 pos;
		if(_deltaPosNormal) {
			pos = _dest + new Vector3( m_cameraSize.x * _deltaPos.x, 
			                  m_cameraSize.y * _deltaPos.y, 
			                  0f );
		} else {
			pos = _dest + _deltaPos;
		}
		transform.localPosition = pos;
	}

	public void SetZPos( float z ) {
		// Only the depth of _dest changes. Because StepIn targets _dest, the new depth holds for
		// later slides.
		_dest.z = z;
		transform.localPosition = _dest;
	}

}

/*
 * Handles touches on a landing-result view. A pinch changes the camera's field of view or scales
 * the target, and a one-finger drag rotates the target or tweens it vertically. A double tap
 * starts a one-second FOV animation or a scale tween between the cached scale and maxScaleRatio
 * times it. currentTouchGesture locks a one-finger drag to whichever of rotate or move began first
 * until every finger lifts. After FOV and scale changes, OnCompleteMoveY tweens the camera back
 * inside a vertical band that widens as the FOV drops below its starting value.
 */
using UnityEngine;
using System.Collections;

public class TouchGestureForObject : MonoBehaviour{
	private const float standardFishSize = 0.5f;

	public Camera mainCamera;
	public GameObject targetObject = null;

	/// <summary>
	/// Limits only the vertical drag delta.
	/// </summary>
	public float minTouchSpeed = -70;
	public float maxTouchSpeed = 70;

	public bool touchRotate = false;
	public bool touchMoveY = true;

	public float moveSpeedRatio = 0.001f;
	private Vector3 cashedPosition = new Vector3(0f, 0f, 0f);
	
	public float rotateSpeedRatio = 0.05f;
	public float maxRotateSpeed = 1.0f;

	public bool isTouchScale = true;
	public float scaleSpeedRatio = 0.001f;
	/// <summary>
	/// Until SetTarget runs this stays zero, so Scale's bounds collapse to zero and no ordinary
	/// step passes.
	/// </summary>
	private Vector3 cashedScale;
	public float minScaleRatio = 1f;
	public float maxScaleRatio = 2f;
	public float minEnableMoveScale = 0.5f;
	public float maxEnableMoveScale = 1.0f;
	/// <summary>
	/// GetLimitMoveByScale maps scale x from minEnableMoveScale to maxEnableMoveScale linearly onto
	/// 0 to this vertical limit.
	/// </summary>
	public float maxMoveAmountInMaxScale = 0.3f;
	public bool isTouchZoom = true;
	public float FOVMin = 5;
	public float FOVMax =16.5f;
	public bool isDoubleTabAutoZoom = false;
	public bool isDoubleTabAutoScale = false;
	/// <summary>
	/// Camera vertical travel allowed each way when the FOV has dropped by the full FOVMax − FOVMin
	/// span.
	/// </summary>
	public float maxYInFOVMin = 0.5f;

	private Vector3 startPosOfCamera = new Vector3(0f, 0f, 0f);
	private float startFOVOfCamera;
	private float startFOVMax;
	private bool isAutoExpansion = false;		// 自動拡大中フラグ　
	/// <summary>
	/// Seconds since the auto zoom began; it is used directly as the Lerp factor.
	/// </summary>
	private float timeAutoExpansion = 0f;
	/// <summary>
	/// Direction of the current or next auto zoom; pinches also overwrite it.
	/// </summary>
	private bool isZoomIn = true;		// Zoom In状態フラグ
	private float prevTouchDifference = 0f;
	private bool isAutoScaleBigger = true;		// デフォルトサイズに近いか判定フラグ
	private eTouchGestureKind currentTouchGesture;
	private bool isCompleteAutoScale = true;
	
	public bool isVibrateTwoFinger = true;
	public bool isPlayAniTwoFinger = true;
	public string twoFingerAniName = "landing";
	
	void Start() {
		if(mainCamera != null) {
			startFOVOfCamera = mainCamera.fov;
			startPosOfCamera = mainCamera.transform.position;
		}
		// Kept so Init can restore FOVMax.
		startFOVMax = FOVMax;
	}

	public void Release() {
	}

	private void Update() {
		if (isAutoExpansion) {
			// Once a second has passed, the direction flips for the next double tap. The Lerp
			// below then uses a factor of 0, so this frame leaves the FOV unchanged.
			if (timeAutoExpansion >= 1.0f) {
				isAutoExpansion = false;
				timeAutoExpansion = 0;
				
				if (isZoomIn){
					isZoomIn = false;
				}
				else {
					isZoomIn = true;
				}
				OnCompleteMoveY();
			}
			
			float value;
			if (isZoomIn) {
				// Lerping from the current FOV with a growing factor eases out: at factor 0.5 the
				// FOV covers half the remaining gap, and it reaches the target once the factor
				// hits 1.
				value = Mathf.Lerp(mainCamera.fov, FOVMin, timeAutoExpansion);
			}
			else {
				value = Mathf.Lerp(mainCamera.fov, FOVMax, timeAutoExpansion);
			}
			mainCamera.fov = value;
			timeAutoExpansion += Time.deltaTime;
		}		
		
		// Gestures are still processed while an auto zoom runs.
		TouchGesture();
	}

    private void TouchGesture()
    {
        if (Input.touchCount > 0)
        {
            if (Input.touchCount == 2)
            {
                Vector2 touch0 = Input.GetTouch(0).position;
                Vector2 touch1 = Input.GetTouch(1).position;
                float touchDif = (touch0 - touch1).magnitude;

                if (prevTouchDifference == 0f)
                {
                    prevTouchDifference = touchDif;

					if( isVibrateTwoFinger ) {
						CUtility.Vibrate ();
					}

                    return;
                }

                float deltaTouch = touchDif - prevTouchDifference;
                if (deltaTouch != 0)
                {
                    if (isTouchZoom)
                    {
                        // Spreading the fingers lowers the FOV: 20 px × −0.05 = −1 degree. Zoom
                        // takes precedence, and scale applies only when zoom is off.
                        Zoom(deltaTouch * -0.05f);
                    }
                    else if (isTouchScale)
                    {
                        Scale(deltaTouch * scaleSpeedRatio);
                    }
                }

                prevTouchDifference = touchDif;
            }
            else if (Input.touchCount == 1)
            {
                // Runs FishTouch on every frame that one finger is down, not only when the touch
                // begins.
                if (isPlayAniTwoFinger)
                {
                    FishTouch();
                }

                prevTouchDifference = 0;
                // The second tap returns on every frame it is held; DoubleTabZoom and
                // DoubleTabScale each ignore repeats while their animation runs.
                if (Input.GetTouch(0).tapCount == 2)
                {
                    if (isDoubleTabAutoZoom)
                    {
                        DoubleTabZoom();
                    }
                    else if (isDoubleTabAutoScale)
                    {
                        DoubleTabScale();
                    }
                    return;
                }
                Vector2 touch0Delta = Input.GetTouch(0).deltaPosition;

                // Only y is clamped, so a fast vertical flick can be read as horizontal: a delta
                // of (80, 100) becomes (80, 70), and 80 > 70 selects rotation.
                if (touch0Delta.y < minTouchSpeed)
                {
                    touch0Delta.y = minTouchSpeed;
                }
                else if (touch0Delta.y > maxTouchSpeed)
                {
                    touch0Delta.y = maxTouchSpeed;
                }

				float amt;
				float rotAmt;
                if (Mathf.Abs(touch0Delta.x) > Mathf.Abs(touch0Delta.y))
                {
					amt = touch0Delta.x * moveSpeedRatio;

					if (amt == 0) {
						return;
					}

					if (touchRotate) {
						if (currentTouchGesture != eTouchGestureKind.None
						    && currentTouchGesture != eTouchGestureKind.Rotate) {
							return;
						}
						amt = touch0Delta.x * rotateSpeedRatio;
						// This gives −dx × rotateSpeedRatio²; at 0.05, a 100 px drag yields −0.25,
						// then clamped to ±maxRotateSpeed.
						rotAmt = -amt * rotateSpeedRatio;

						if (rotAmt < -maxRotateSpeed) {
							rotAmt = -maxRotateSpeed;
						}
						else if (rotAmt > maxRotateSpeed) {
							rotAmt = maxRotateSpeed;
						}

						RotateY(rotAmt);
						currentTouchGesture = eTouchGestureKind.Rotate;
					}
                }
                else
                {
                    // Dragging up gives a negative step: 100 px × 0.001 = −0.1.
                    amt = -touch0Delta.y * moveSpeedRatio;
                    if (amt == 0)
                    {
                        return;
                    }

                    if (touchMoveY)
                    {
						if (currentTouchGesture != eTouchGestureKind.None
							&& currentTouchGesture != eTouchGestureKind.MoveY) {
							return;
						}
                        MoveY(amt);
						currentTouchGesture = eTouchGestureKind.MoveY;
                    }
                }
            }
        }
		else {
			// Lifting all fingers clears the gesture lock so the next drag can pick rotate or
			// move.
			currentTouchGesture = eTouchGestureKind.None;
		}

	}
    private bool FishTouch()
    {
		Vector2 touch = Vector2.zero;
		if (Input.touchCount > 0) {
			touch = Input.GetTouch (0).position;
		}

		// Casts from the touch point through landingResultFishCamera up to 100 units; with no
		// touch the screen origin is used.
		Ray ray = GameManager.GetInstance().landingResultFishCamera.ScreenPointToRay(touch);
		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(ray, out hit, 100))
		{
			FishAI fishAI = hit.transform.gameObject.GetComponent<FishAI>();
			if(fishAI != null)
			{
                // The animation and sound play only while landing_standby is playing, but any hit
                // on a FishAI returns true.
                if (fishAI.animationTarget.IsPlaying("landing_standby"))
                {
                    fishAI.animationTarget.Stop();
					fishAI.animationTarget.Play(twoFingerAniName);

                    SoundManager.GetInstance().Play("fish_spray", false, false, false);
                }

				return true;
			}
		}
		return false;
    }

	public void Init() {
		if(mainCamera == null) {
			return; }

		mainCamera.fov = startFOVOfCamera;
		mainCamera.transform.position = startPosOfCamera;
		FOVMax = startFOVMax;
	}

	public void SetTarget(GameObject obj) {
		targetObject = obj;
		if(targetObject != null) {
			cashedPosition = targetObject.transform.localPosition;
			cashedScale = targetObject.transform.localScale;
		}
	}

	private float GetLimitY() {
		float targetLimitY = 0f;
		
		// Fovの段階に応じて　y移動制限　を設定する
		float dif = startFOVOfCamera - mainCamera.fov;
		// Example: with a start FOV of 16.5, FOVMin 5, FOVMax 16.5 and maxYInFOVMin 0.5, a FOV of
		// 5 allows 0.5 units and a FOV of 10.75 allows 0.25.
		targetLimitY = maxYInFOVMin / (FOVMax - FOVMin) * dif;
		
		return targetLimitY;
	}

	private float GetLimitYByObjectScale() {
		float targetLimitY = 0f;
		
		// 対象が設定されていない場合は告知したままの等倍スケールで処理する
		if(targetObject != null) {
			if(targetObject.transform.localScale.x > standardFishSize) {
				targetLimitY = targetObject.transform.localScale.x - standardFishSize;
			}
		}
		
		return targetLimitY;
	}

	private void Zoom(float amount) {
		if(mainCamera == null) {
			return;
		}
		// Records the pinch direction so the auto zoom's state reflects the last manual zoom.
		if (amount < 0) {
			isZoomIn = true;
		}
		else {
			isZoomIn = false;
		}
		float fov_number = mainCamera.fov + amount;
		
		// A step that would leave the FOV range is dropped rather than clamped, and the camera is
		// re-clamped either way.
		if(fov_number >= FOVMin && fov_number <= FOVMax) {
			mainCamera.fov = fov_number;
		}
		OnCompleteMoveY();
	}
	
	/// <summary>
	/// scaleによる移動範囲の制限値を取得
	/// </summary>
	/// <returns>
	/// The limit move by scale.
	/// </returns>
	private float GetLimitMoveByScale() {
		
		// Example: with bounds 0.5 and 1.0 and a maximum of 0.3, a scale of 0.75 allows ±0.15; the
		// ratio is not capped above 1, so a scale of 1.5 allows ±0.6.
		if(targetObject.transform.localScale.x <= minEnableMoveScale) {
			return 0f;
		}
		float ratio = (targetObject.transform.localScale.x - minEnableMoveScale) / (maxEnableMoveScale - minEnableMoveScale);
		return maxMoveAmountInMaxScale * ratio;
	}
	
	private void MoveY(float amount) {
		float limLimit = GetLimitMoveByScale();
		// A step that would push local y past ±limit is dropped entirely; each accepted step
		// starts its own 0.5 s relative tween.
		if (amount <= 0) {
			if (targetObject.transform.localPosition.y + amount < -limLimit) {
				amount = -targetObject.transform.localPosition.y - limLimit;
				return;
			}
		}
		else {
			if (targetObject.transform.localPosition.y + amount > limLimit) {
				amount = limLimit - targetObject.transform.localPosition.y;
				return;
			}
		}
			
		Hashtable EaseTbl = new Hashtable();
		EaseTbl.Add("time", 0.5f);
		EaseTbl.Add("y", amount);
		iTween.MoveBy(targetObject.gameObject, EaseTbl);	
	}
	
	private void OnCompleteMoveY() {
		Vector3 pos = mainCamera.transform.position;
		float limitY = GetLimitY();
		float maxY = startPosOfCamera.y + limitY;
		float minY = startPosOfCamera.y - limitY;

		// Moves only the camera's y back to the nearest band edge over 0.4 s, and does nothing
		// when the camera is already inside the band.
		if (pos.y > maxY) {
			Hashtable EaseTbl = new Hashtable();
			Vector3 pos2 = pos;
			pos2.y = maxY;
			EaseTbl.Add("position", pos2);
			EaseTbl.Add("time", 0.4f);
			EaseTbl.Add("easetype", "easeInOutQuad");
			iTween.MoveTo(mainCamera.gameObject, EaseTbl);
		}
		else if(pos.y < minY) {
			Hashtable EaseTbl = new Hashtable();
			Vector3 pos2 = pos;
			pos2.y = minY;
			EaseTbl.Add("position", pos2);
			EaseTbl.Add("time", 0.4f);
			EaseTbl.Add("easetype", "easeInOutCirc");
			iTween.MoveTo(mainCamera.gameObject, EaseTbl);
		}	
	}
	
	private void RotateY(float amount) {
		if(targetObject == null) {
			return;
		}

		Hashtable EaseTbl = new Hashtable();
		EaseTbl.Add("y", amount);
		iTween.RotateBy(targetObject.gameObject, EaseTbl);
	}
	
	private void DoubleTabZoom() {
		if (isAutoExpansion) {
			return;
		}
		
		// Only raises the flag; Update advances the FOV animation each frame.
		isAutoExpansion = true;
	}

	private void DoubleTabScale() {
		// 拡大・縮小処理実行中は行わない
		if (!isCompleteAutoScale ){
			return;
		}
		
		isCompleteAutoScale = false;
		
		Hashtable hashTable = new Hashtable();
		// iTween sends CompleteAutoScale to this object when the tween finishes, which flips the
		// direction and re-enables double taps.
		hashTable.Add ("oncomplete", "CompleteAutoScale");
		hashTable.Add ("oncompletetarget", gameObject);
		
		if (isAutoScaleBigger) {
			hashTable.Add ("scale", cashedScale * maxScaleRatio); 
			iTween.ScaleTo (targetObject.gameObject, hashTable);
		} else {
			hashTable.Add ("scale", cashedScale);
			iTween.ScaleTo (targetObject.gameObject, hashTable);
		}
	}
	
	private void CompleteAutoScale() {
		if (isAutoScaleBigger) {
			isAutoScaleBigger = false;
		} else {
			isAutoScaleBigger = true;
		}
		isCompleteAutoScale = true;
		// Re-clamps the camera after each finished scale tween.
		OnCompleteMoveY();
	}

	private void Scale(float amount) {
		if(targetObject == null) {
			return;
		}
		Vector3 scale = targetObject.transform.localScale;
		scale.x += amount;
		scale.y += amount;
		scale.z += amount;
		
		// Only x is tested against the cached bounds, and an out-of-range step is ignored instead
		// of clamped.
		if (scale.x >= cashedScale.x * minScaleRatio && scale.x <= cashedScale.x * maxScaleRatio) {
			targetObject.transform.localScale = scale;
		}
	}	
}

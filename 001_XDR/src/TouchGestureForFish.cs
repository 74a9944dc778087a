/*
 * Turns touch input into changes to a target object and a camera. A two-finger pinch plays a
 * feedback animation and an optional vibration on its first frame, then scales the target on later
 * frames. A mostly horizontal one-finger drag spins the target around Y with a fading
 * follow-through, and a mostly vertical drag slides the camera within a band that widens as the
 * target grows. Tap zoom tweens the target between its cached scale and position and an enlarged
 * pose under the camera, and CompleteAutoScale flips the state when the tween ends. While
 * Popup.modalCount is above zero, Update does nothing.
 */
using UnityEngine;
using System.Collections;

public class TouchGestureForFish : MonoBehaviour{
    /// <summary>
    /// Target scale x at which the camera's vertical travel is zero; GetLimitY grants one world
    /// unit of travel each way for each unit of scale x above this.
    /// </summary>
    private const float standardFishSize = 0.5f;

    public Camera m_camera;
	public GameObject targetObject = null;
    public bool isTouchCameraMoveX = false;

	//　 如果 isTouchCameraMoveY と touchRotate がtrueの場合は、 fingerの向いている方向で判定をしている。そのため、fingerが斜めすると
	//   期待した処理が出来ない。
	public bool isTouchCameraMoveY = true;
	public bool touchRotate = false;

	//==============================================
	// 現在のシーンでは touchMoveY と touchScale を両方trueにしておくと処理が正常に動作しないので、注意する事
	//==============================================
	public bool touchScale = false;

	public float moveRatio = 0.5f;
	public float rotateScale = 7f;		// 竿、リールの回転はこれで処理している
	public float maxRotateSpeed = 20f;
	public float scaleRatio = 0.01f;
	/// <summary>
	/// Scale captured by SetTarget. Pinch scaling stays between minScaleRatio and maxScaleRatio
	/// times its x, and tapping back out returns to it.
	/// </summary>
	private Vector3 cachedScale = Vector3.one;

	public float minScaleRatio = 1f;
	public float maxScaleRatio = 2f;

	private Vector3 startPosOfCamera = new Vector3(0f,0f,0f);
	public Vector2 touchArea = Vector2.zero;
	/// <summary>
	/// Holds the previous touchArea so RestoreTouchArea can undo one SetTouchArea; a second
	/// SetTouchArea before restoring overwrites it.
	/// </summary>
	private Vector2 touchAreaBackup = Vector2.zero;

	public bool isVibrateTwoFinger = true;
	public bool isPlayAniTwoFinger = true;
	public string twoFingerAniName = "landing";

	public bool useDoubleTapScale = false;
	public OnDoubleTapScaleDelegate onDoubleTapScaleDelegate = null;
	public delegate void OnDoubleTapScaleDelegate(bool isScaledUp);

	public float dragThreshold = 8f;   // ダブルタップ時にドラッグ移動が閾値以上の距離なら、移動を優先させる。pixel単位.
	private Vector2 orgTouchPosition;  // ダブルタップ開始時の座標. ダブルタップ時間経過後に移動していれば, Drag優先とする.

	public bool useSingleTapScale = false;
	public OnSingleTapScaleDelegate onSingleTapScaleDelegate = null;
	public delegate void OnSingleTapScaleDelegate(bool isScaledUp);

	private bool isScaledUp = false;
	/// <summary>
	/// False while a tap-zoom tween runs, so further taps are ignored until CompleteAutoScale sets
	/// it back.
	/// </summary>
	private bool isAutoScaleCompleted = true;

	private Vector3 cachedPosition = Vector3.zero;
	private Vector3 scaledPosition = Vector3.zero;

    // 各入力エリア指定（Preview, 魚、餌箱）座標での入力を行うのでRectの指定が可能なように変更
    private Rect touchAreaRect;

    /// <summary>
    /// Pinch finger distance from the previous frame; zero means no pinch is in progress.
    /// </summary>
    private float prevTouchDifference = 0f;

	public float rotationSpringTime = 1f;	// 回転減速処理時間

	//ターゲットが三次元化に伴う位置修正
	private Vector3 GetScaledPosition() {
		// Places the zoomed target under the camera's x and y at a fixed world z of 1000; without
		// a camera the last computed value, initially zero, is returned.
		if(m_camera != null) {
			scaledPosition = new Vector3(m_camera.transform.position.x, m_camera.transform.position.y, 1000f);
		}
		return scaledPosition;
	}

    void Start() {
		if(m_camera != null) {
			// Captured once, so CameraMoveY always clamps around the camera's position at Start,
			// not around where it is later.
			startPosOfCamera = m_camera.transform.position;
		}
		if (targetObject != null) {
			SetTarget(targetObject);
		}
        // The touch rectangle is recomputed only here and in SetTouchArea and RestoreTouchArea, so
        // moving this object or the camera afterwards leaves it stale.
        CalcTouchAreaRect();

    }

	void SetTouchArea(Vector2 area) {
		touchAreaBackup = touchArea;
		touchArea = area;
        CalcTouchAreaRect();
	}

	void RestoreTouchArea() {
		touchArea = touchAreaBackup;
        CalcTouchAreaRect();
	}

    // カメラから見てタッチエリアを計算
    void CalcTouchAreaRect() {
        // The corners lie in this object's local plane, centred on its position and sized by
        // touchArea times lossyScale; for example, touchArea (2,1) at scale 1 gives corners 1 unit
        // left or right and 0.5 units up or down. A non-zero touchArea requires m_camera to be
        // set.
        Vector3 topLeftWorldPoint;
        Vector3 bottomRightWorldPoint;
        if (Mathf.Approximately(touchArea.magnitude, 0f)) {
            // エリア指定がない場合は全画面を対象とする
            touchAreaRect = new Rect(0, 0, Screen.width, Screen.height);
        }
        else {
            topLeftWorldPoint = transform.position
                        - transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x)
                        + transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
            bottomRightWorldPoint = transform.position
                        + transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x)
                        - transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
            Vector3 topLeftScreenPoint = m_camera.WorldToScreenPoint(topLeftWorldPoint);
            Vector3 bottomRightScreenPoint = m_camera.WorldToScreenPoint(bottomRightWorldPoint);

            // Min and Abs keep the rectangle's width and height positive whichever way the
            // projected corners end up ordered on screen.
            touchAreaRect = new Rect(Mathf.Min(topLeftScreenPoint.x, bottomRightScreenPoint.x)
                                    , Mathf.Min(topLeftScreenPoint.y, bottomRightScreenPoint.y)
                                    , Mathf.Abs(topLeftScreenPoint.x - bottomRightScreenPoint.x)
                                    , Mathf.Abs(topLeftScreenPoint.y - bottomRightScreenPoint.y));
        }
    }

	public void Release() {
		m_camera = null;
		targetObject = null;
	}

	/// <summary>
	/// Last per-frame spin applied by RotateY; Update keeps replaying a shrinking share of it after
	/// the finger stops.
	/// </summary>
	private float rotationAmount = 0f;
	private float lastTimeRotationAdded = 0f;

	private void UpdateRotateY() {
		if(targetObject == null) {
			return;
		}
		if(Mathf.Approximately(rotationAmount, 0f)) {
			return;
		}

		float time = Time.time - lastTimeRotationAdded;
		if (time < rotationSpringTime) {
			// Linear fade of the follow-through: with rotationAmount 20 and rotationSpringTime 1,
			// a frame 0.25 s after the last drag rotates 0.75 × 20 = 15 degrees; after one second
			// nothing more is applied.
			float amt = (1f - time / rotationSpringTime) * rotationAmount;
			targetObject.transform.Rotate(0, amt, 0);
		}

		return;
	}

	void Update() {
		// ----------------------------------------------------------------------
		// If a modal popup is open, this script is not processed.
		// ----------------------------------------------------------------------
		if(Popup.modalCount > 0) {
			return;
		}

		// リールの動作後に竿の回転減速
		if(!Mathf.Approximately(rotationAmount, 0f)) {
			if (Time.time - lastTimeRotationAdded < rotationSpringTime) {
				UpdateRotateY();
			}
		}

		if ((int)Input.touchCount == 2) {
			Vector2 touch0 = Input.GetTouch(0).position;
			Vector2 touch1 = Input.GetTouch(1).position;
            // The pinch is accepted if either finger is inside the touch rectangle.
            if (!(touchAreaRect.Contains(touch0) || touchAreaRect.Contains(touch1)))
            {
                return;
            }

            float touchDif = (touch0 - touch1).magnitude;

            // A value of zero marks the first frame of a pinch. That frame only records the
            // distance and plays the feedback, so the next frame has a base to compare against.
            // Any other touch count resets it to zero.
            if (prevTouchDifference == 0) {
                if (isPlayAniTwoFinger && targetObject != null)  {
                    
                    FishAI fishAI = targetObject.GetComponent<FishAI> ();
                    if (fishAI && fishAI.animationTarget) {
                        fishAI.animationTarget.Stop();
                        fishAI.animationTarget.Play (twoFingerAniName);

                        fishAI.PlaySound_LandingSprey ();
                    }
                }

                prevTouchDifference = touchDif;

				if( isVibrateTwoFinger ) {
					CUtility.Vibrate ();
				}
				
                return;
            }

            // Positive when the fingers spread: a spread of 50 px with scaleRatio 0.01 adds 0.5 to
            // each scale axis.
            float deltaTouch = touchDif - prevTouchDifference;
            
            if( deltaTouch != 0 && touchScale ) {
                Scale(deltaTouch * scaleRatio);
            }
            
            prevTouchDifference = touchDif;
        } else if ((int)Input.touchCount == 1) {
			// Leaving the two-finger state resets the distance so the next pinch starts with a
			// fresh first frame.
			prevTouchDifference = 0;

			// Touch position - Last frame Touch position.
			Vector2 touch0Delta = Input.GetTouch(0).deltaPosition;

            // タッチ開始位置が指定したエリア外だったら無視する
            if (!touchAreaRect.Contains(Input.GetTouch(0).position))
            {
                return;
            }

			if( Input.GetTouch(0).phase == TouchPhase.Began ) {
				orgTouchPosition = Input.GetTouch(0).position;
			}

			if( useDoubleTapScale ) {
				// tapCount stays 2 for every frame of the second tap; the isAutoScaleCompleted
				// guard keeps repeat frames from restarting the tween.
				if( Input.GetTouch (0).tapCount == 2) {
					DoubleTapScale();
					return;
				}
			}

			if( useSingleTapScale ) {
				// A single tap zooms only when it is released within dragThreshold px of where it
				// began; with a threshold of 8, a move of (5,6) gives 61 < 64 and zooms, while
				// (6,6) gives 72 and falls through to drag handling.
				if( Input.GetTouch (0).tapCount == 1) {
					if( Input.GetTouch (0).phase == TouchPhase.Ended ) {
						Vector2 distance = Input.GetTouch (0).position - orgTouchPosition;

						// ダブルタップ時間内で、画面でのドラッグ移動距離に閾値以上の差があり
						// 画面サイズを超えた拡大操作の場合は、移動を優先する.
						if( distance.sqrMagnitude < dragThreshold * dragThreshold ) {
							SingleTapScale();
							return;
						}
					}
				}
			}
			
            // Horizontal-dominant motion rotates; ties and vertical-dominant motion go to the
            // camera move.
            if (Mathf.Abs(touch0Delta.x) > Mathf.Abs(touch0Delta.y) ) {
                if(touchRotate) {
                    // Example: a 4 px leftward step times 7 gives +28, which is clamped to
                    // maxRotateSpeed 20.
                    float amt = -touch0Delta.x * rotateScale;
    				if(amt == 0f) {
    					return;
    				}

    				if(amt < -maxRotateSpeed) {
    					amt = -maxRotateSpeed;
    				}
    				else if(amt > maxRotateSpeed) {
    					amt = maxRotateSpeed;
    				}

    				RotateY (amt);
                }
			}
            else {
                // Dragging up (positive y delta) lowers the camera; 10 px at moveRatio 0.5 moves
                // it −5 units.
                float amt = -touch0Delta.y * moveRatio;
                if(amt == 0f) {
                    return;
                }

                if(isTouchCameraMoveY) {
                    CameraMoveY(amt);
                }
            }
		} else {
			// No touches, or three or more, also end any pinch.
			prevTouchDifference = 0;
		}
	}

	public void SetTarget(GameObject obj) {
		targetObject = obj;
		if(targetObject != null) {
			cachedScale = targetObject.transform.localScale;
			cachedPosition = targetObject.transform.position;
		}
	}

	private float GetLimitY() {
		float targetLimitY = 0f;

		// 対象が設定されていない場合は告知したままの等倍スケールで処理する
		if(targetObject != null) {
			// Example: a scale x of 1.2 allows 0.7 units above and below the camera's start y; at
			// 0.5 or below the camera is locked to its start y.
			if(targetObject.transform.localScale.x > standardFishSize) {
				targetLimitY = targetObject.transform.localScale.x - standardFishSize;
			}
		}

		return targetLimitY;
	}

	private void CameraMoveY(float amount) {
		if(m_camera == null) {
			return;
		}

		Vector3 pos = m_camera.transform.position;
		pos.y += amount;

		float limitY = GetLimitY();
		float maxY = startPosOfCamera.y + limitY;
		float minY = startPosOfCamera.y - limitY;
		if (pos.y > maxY) {
			pos.y = maxY;
		}
		else if(pos.y < minY) {
			pos.y = minY;
		}

		m_camera.transform.position = pos;
	}

	// 竿、リールの角度を変えるメソッド
	// iTikenにしないことで、竿、リールが動かないとともに多重ボタンの押下時Exceptionを解消する
	private void RotateY(float amount) {
		if(targetObject == null) {
			return;
		}

		// Stored with its time so UpdateRotateY can fade it out over the following frames.
		rotationAmount = amount;
		lastTimeRotationAdded = Time.time;
		targetObject.transform.Rotate(0, rotationAmount, 0);
	}

	// 虹鱒の大きさを変えるメソッド
	// iTikenにしない
	private void Scale(float amount) {
		if(targetObject == null) {
			return;
		}

		Vector3 scale = targetObject.transform.localScale;
		scale.x += amount;
		scale.y += amount;
		scale.z += amount;

		// Only x is tested, and a step that would leave the range is dropped rather than clamped.
		// With cached x 1 and max ratio 2, a step from 1.95 by +0.1 is rejected, so the scale can
		// stop short of the maximum.
		if (scale.x >= cachedScale.x * minScaleRatio && scale.x <= cachedScale.x * maxScaleRatio) {
			targetObject.transform.localScale = scale;
		}

		// Re-clamps the camera to the new scale's band; shrinking from 1.5 to 1.0 narrows it from
		// ±1 to ±0.5.
		CameraMoveY(0);		// カメラはy座標が非常に上方に位置するので、大きさを変更する都度、訪問したい画面位置に補正するために座標を調整している
	}

	private void DoubleTapScale() {

        if(!this.gameObject.active) {
            return;
        }
		// 他の操作が行われている場合を排除する
		if (!isAutoScaleCompleted ){
			return;
		}

		// The delegate receives the state before it toggles, so false means a scale-up is
		// starting.
		if(onDoubleTapScaleDelegate != null) {
			onDoubleTapScaleDelegate(isScaledUp);
		}

		isAutoScaleCompleted = false;

		Hashtable hs = new Hashtable();
		// iTween sends the CompleteAutoScale message to this object when the scale tween ends;
		// that is what re-enables taps and flips isScaledUp.
		hs.Add ("oncomplete", "CompleteAutoScale");
		hs.Add ("oncompletetarget", gameObject);

		if( !isScaledUp ) {

			// The current position is refreshed before zooming in so that zooming out returns the
			// target to where it was.
			cachedPosition = targetObject.transform.position;
			hs.Add ("scale", cachedScale * maxScaleRatio); 

			iTween.ScaleTo (targetObject.gameObject, hs);

            Hashtable ht = new Hashtable();
            ht.Add ("time", 0.5f);
			ht.Add ("position", GetScaledPosition());
            iTween.MoveTo(targetObject.gameObject, ht);

		} else {

			hs.Add ("scale", cachedScale);
			iTween.ScaleTo (targetObject.gameObject, hs);

            Hashtable ht = new Hashtable();
            ht.Add ("time", 0.5f);
            ht.Add ("position", cachedPosition);
            iTween.MoveTo(targetObject.gameObject, ht);
		}
	}

	/// <summary>
	/// Same sequence as DoubleTapScale; both share isScaledUp and isAutoScaleCompleted, so either
	/// kind of tap toggles the same zoom state.
	/// </summary>
	private void SingleTapScale() {

        if(!this.gameObject.active) {
            return;
        }
		// 他の操作が行われている場合を排除する
		if (!isAutoScaleCompleted ){
			return;
		}

		if(onSingleTapScaleDelegate != null) {
			onSingleTapScaleDelegate(isScaledUp);
		}

		isAutoScaleCompleted = false;
		
		Hashtable hs = new Hashtable();
		hs.Add ("oncomplete", "CompleteAutoScale");
		hs.Add ("oncompletetarget", gameObject);
		
		if( !isScaledUp ) {
			
			cachedPosition = targetObject.transform.position;
			hs.Add ("scale", cachedScale * maxScaleRatio); 
			
			iTween.ScaleTo (targetObject.gameObject, hs);

            Hashtable ht = new Hashtable();
            ht.Add ("time", 0.5f);
			ht.Add ("position", GetScaledPosition());
            iTween.MoveTo(targetObject.gameObject, ht);
			
		} else {
			
			hs.Add ("scale", cachedScale);
			iTween.ScaleTo (targetObject.gameObject, hs);

            Hashtable ht = new Hashtable();
            ht.Add ("time", 0.5f);
            ht.Add ("position", cachedPosition);
            iTween.MoveTo(targetObject.gameObject, ht);
		}
	}

	private void CompleteAutoScale() {

		// After zooming in (isScaledUp still false) the whole screen becomes the touch area; after
		// zooming out the previous area is restored.
		if(!isScaledUp) {
			SetTouchArea (Vector2.zero);
		}
		else {
			RestoreTouchArea ();
		}

		isScaledUp = !isScaledUp;
		isAutoScaleCompleted = true;
	}

    void OnDrawGizmosSelected()
    {
        // Draws in the editor the same rectangle that CalcTouchAreaRect projects to the screen.
        Vector3 topLeftWorldPoint
                   = transform.position
                   - transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x)
                   + transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
        Vector3 topRightWorldPoint
                   = transform.position
                   + transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x)
                   + transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
        Vector3 bottomLeftWorldPoint
                   = transform.position
                   - transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x)
                   - transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);
        Vector3 bottomRightWorldPoint
                   = transform.position
                   + transform.TransformDirection(Vector3.right * touchArea.x * 0.5f * transform.lossyScale.x)
                   - transform.TransformDirection(Vector3.up * touchArea.y * 0.5f * transform.lossyScale.y);

        Gizmos.color = new Color(1.0f, 0, 0.5f, 1.0f);
        Gizmos.DrawLine(topLeftWorldPoint, bottomLeftWorldPoint);
        Gizmos.DrawLine(bottomLeftWorldPoint, bottomRightWorldPoint);
        Gizmos.DrawLine(bottomRightWorldPoint, topRightWorldPoint);
        Gizmos.DrawLine(topRightWorldPoint, topLeftWorldPoint);
    }
}

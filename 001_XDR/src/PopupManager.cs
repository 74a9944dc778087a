/*
 * Maintains a single persistent handler for the Escape key that acts on a stack of registered back
 * actions. Callers push entries with AddBtnAction or AddExitAction, and on Escape ActAction looks
 * at the newest entry. It then either taps the topmost visible, unobstructed registered button or
 * opens a quit confirmation popup. Acting on an entry does not remove it; entries leave only
 * through RemoveBtnAction or when the list is cleared on a level load. CheckRaycast decides
 * visibility by casting physics rays per camera, and OnInputEx receives the quit popup's button
 * presses.
 */
using UnityEngine;
using System.Collections.Generic;

public class PopupManager : MonoBehaviourEx
{
    /// <summary>
    /// Set only by GetInstance and cleared by DelInstance; IsExist reports whether it is set
    /// without creating one.
    /// </summary>
    protected static PopupManager m_instance = null;
    /// <summary>
    /// Holds the quit popup while it is open so OnInputEx can destroy it; reassigned each time an
    /// EXIT_GAME action runs.
    /// </summary>
    private PopupBasicS m_exitPopup;
    /// <summary>
    /// Used as a stack: the last element is the most recent registration and is the one ActAction
    /// looks at first.
    /// </summary>
    private List<TAction> m_actionList = new List<TAction>();
    public enum ACTION_TYPE
    {
        BTN_TAP,
        EXIT_GAME,
    };

    /// <summary>
    /// One registered back action; obj is filled in only for BTN_TAP entries.
    /// </summary>
    public class TAction
    {
        public ACTION_TYPE type;
        public GameObject obj;
        public string prevScene;
    };

    /// <summary>
    /// Lazily creates a GameObject carrying this component; Awake then keeps it alive across scene
    /// loads.
    /// </summary>
    public static PopupManager GetInstance()
    {
        if (null == m_instance)
        {
            var go = new GameObject("PopupManager");
            m_instance = go.AddComponent<PopupManager>();
        }

        return m_instance;
    }

    public static bool IsExist()
    {
        return (null != m_instance);
    }

    public static void DelInstance()
    {
        if (null != m_instance)
        {
            Destroy(m_instance.gameObject);
            m_instance = null;
        }
    }

    void Awake()
    {
        // The manager survives scene changes; only its action list is reset, in OnLevelWasLoaded.
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ActAction();
        }
    }

    void OnLevelWasLoaded(int level)
    {
        // Registrations point at objects of the previous scene, so the list is emptied on every
        // level load.
        m_actionList.Clear();
    }

    public void AddExitAction()
    {
        TAction act = new TAction();
        act.type = ACTION_TYPE.EXIT_GAME;
        m_actionList.Add(act);
        return;
    }

    public void AddBtnAction(GameObject obj)
    {
        TAction act = new TAction();
        act.type = ACTION_TYPE.BTN_TAP;
        act.obj = obj;
        m_actionList.Add(act);
    }

    /// <summary>
    /// Removes the first entry whose obj matches. Returning right after Remove stops the foreach
    /// from continuing over a modified list, which would throw. Nothing happens if no entry
    /// matches.
    /// </summary>
    public void RemoveBtnAction(GameObject obj)
    {
        foreach (TAction act in m_actionList)
        {
            if (act.obj == obj)
            {
                m_actionList.Remove(act);
                return;
            }
        }
        return;
    }

    /// <summary>
    /// Only peeks at the last entry and removes nothing. Does nothing when the list is empty or
    /// UIManager is blocking input.
    /// </summary>
    public void ActAction()
    {
        if (0 == m_actionList.Count)
        {
            return;
        }

        if (UIManager.instance.blockInput)
        {
            return;
        }

        TAction poppedAction = m_actionList[m_actionList.Count - 1];
        switch (poppedAction.type)
        {
            case ACTION_TYPE.BTN_TAP:
                {
                    GameObject newBtn = null;
                    AutoSpriteControlBase newPopupBtn = null;
                    Collider newCollider = null;
                    // Walks from the newest entry down through the unbroken run of BTN_TAP
                    // entries, and an EXIT_GAME entry ends the search. For example, with [EXIT,
                    // btnA, btnB], btnB is tried first, then btnA.
                    for (int i = m_actionList.Count - 1; 0 <= i; i--)
                    {
                        TAction targetLayer = m_actionList[i];
                        if (targetLayer.type != ACTION_TYPE.BTN_TAP)
                        {
                            break;
                        }

                        newPopupBtn = targetLayer.obj.GetComponent<AutoSpriteControlBase>();
                        if (null == newPopupBtn)
                        {
                            continue;
                        }

                        newCollider = newPopupBtn.GetComponent<Collider>();
                        Renderer newRenderer = newPopupBtn.GetComponent<Renderer>();
                        if (null == newCollider || null == newRenderer)
                        {
                            continue;
                        }

                        // An inactive object, or one with a disabled collider or renderer, is
                        // skipped and the next older entry is tried.
                        if (false == targetLayer.obj.active ||
                            false == newCollider.enabled ||
                            false == newRenderer.enabled)
                        {
                            continue;
                        }

                        newBtn = targetLayer.obj;

                        // Only the first candidate that passes the raycast gets a synthesized
                        // finger TAP, sent straight into its OnInput as if it had been touched.
                        if (CheckRaycast(newCollider))
                        {
                            POINTER_INFO touch = new POINTER_INFO();
                            touch.evt = POINTER_INFO.INPUT_EVENT.TAP;
                            touch.type = POINTER_INFO.POINTER_TYPE.FINGER;
                            newPopupBtn.OnInput(ref touch);
                            break;
                        }
                    }
                }
                break;

            case ACTION_TYPE.EXIT_GAME:
                {
                    // Opens a two-button global popup with a curtain behind it; this manager is
                    // passed to ShowGlobal, and the button handling lives in OnInputEx.
                    m_exitPopup = PopupBasicS.CreateInstance();
                    m_exitPopup.ShowGlobal(this, PopupBasicS.Layout.Two);
                    Curtain.Create(null, m_exitPopup.transform);
                    m_exitPopup.SetButton("OK", "Cancel");
                    m_exitPopup.SetText("Are you sure you want to quit?", string.Empty);
                }
                break;
        }
    }

    /// <summary>
    /// Returns true when some camera has the collider's bounds centre in view and a forward ray
    /// near that point hits this collider first. It returns false if an active orthographic camera
    /// with greater depth then hits any collider through the same viewport point.
    /// </summary>
    private bool CheckRaycast(Collider collider)
    {
        // 발사를 위한 점 계산
        Vector3 center = collider.bounds.center;

        // Viewport상의 점으로 바꾸기
        Vector3 viewport = Vector3.zero;

        // 가장 앞단의 Layer 구수 계산
        // 타이틀&게임화면
        // 타이틀: ( Raycast, Orthographic, Depth 0 )
        // 게임화면: ( Non-Raycast, Non-Orthographic, Depth 1  )
        // Interface(PopupText): ( Raycast, Non-Orthographic, Depth 10 )
        // HUD: ( Non-Raycast, Orthographic, Depth 20 )        
        bool isDetected = false;
        float nearestDepth = float.PositiveInfinity;
        Camera[] cameras = Camera.allCameras;
        foreach (Camera cam in cameras)
        {
            // Viewport x and y in 0..1 mean the point lies inside this camera's view. z is the
            // distance in front of the camera, so a negative z or one past the far plane also
            // skips the camera.
            viewport = cam.WorldToViewportPoint(center);

            // Camera Layer체크----------------
            if (0 > viewport.x || 1 < viewport.x)
            {
                continue;
            }

            if (0 > viewport.y || 1 < viewport.y)
            {
                continue;
            }
            // Near, Far Layer체크
            if (0 > viewport.z || cam.far < viewport.z)
            {
                continue;
            }

            // 발사를 위한 Point계산 (Viewport: Top-Right 방향)
            Vector3 origin = new Vector3(center.x + 1, center.y, cam.transform.position.z);

            // The ray starts one unit right of the centre at the camera's z and runs along world
            // +Z for the camera's far distance. A first hit on this collider ends the pass and
            // records that camera's depth.
            Ray ray = new Ray(origin, Vector3.forward);
            RaycastHit hitInfo = new RaycastHit();
            if (Physics.Raycast(ray, out hitInfo, cam.far))
            {
                if (hitInfo.collider == collider)
                {
                    isDetected = true;
                    nearestDepth = cam.depth;
                    break;
                }
            }
        }

        // 발사 Layer체크
        if (isDetected)
        {
            // viewport still holds the point computed by the camera that found the collider,
            // because that loop broke right after it. For example, an enabled depth 20
            // orthographic HUD camera over a depth 10 popup camera cancels detection if its ray
            // hits anything.
            foreach (Camera cam in cameras)
            {
                // 카메라가 활성화 상태이고,
                if (cam.depth > nearestDepth && cam.gameObject.active && cam.enabled && cam.orthographic == true)
                {
                    Ray ray = cam.ViewportPointToRay(viewport);
                    if (Physics.Raycast(ray, cam.far))
                    {
                        isDetected = false;
                        break;
                    }
                }
            }
        }
        return isDetected;
    }

    public override void OnInputEx(GameObject go)
    {
        // Only buttons named with the PopupBasicS prefix are handled. The Right one closes the
        // quit popup, and the Left one closes it and quits the application.
        if (go.name.StartsWith("PopupBasicS"))
        {
            // Right(OK)버튼을 클릭
            if (go.name.EndsWith("Right"))
            {
                m_exitPopup.Destroy();
                m_exitPopup = null;
            }
                // Left(Cancel)버튼을 클릭
            else if (go.name.EndsWith("Left"))
            {
                m_exitPopup.Destroy();
                m_exitPopup = null;
                Application.Quit();
            }
        }
    }
}

/*
 * Shows a full-screen overlay sized to an orthographic camera's view, with settable transparency,
 * and keeps it fitted and pinned in x/y while it lives. Create loads the prefab and calls Init,
 * which records the camera, places the overlay at the camera's x/y with the given z, and caches
 * the ortho size. Update rescales when that size changes and snaps x/y back if the overlay was
 * moved. Start and OnDestroy raise and clear GameState.m_bCurtain for the overlay's lifetime.
 */
using UnityEngine;

public class Curtain:MonoBehaviour 
{
	[System.NonSerialized] public	Camera	m_camera;
	private float	m_orthoSize	= 0;

	[System.NonSerialized] public Vector3 m_position = Vector3.zero;
	
	public void Start()
	{
		GameState.m_bCurtain = true;
	}

	public void OnDestroy()
	{
		GameState.m_bCurtain = false;
	}

	// Static

	public static Curtain Create(Camera camera, float zValue)
	{
		// Setup
		
		Curtain obj = CUtility.Instantiate<Curtain>("Prefab/etc/Curtain");

        // Utility

        obj.Init(camera, zValue);

        // Service

        return obj;
    }

	public static Curtain Create(Camera camera, Transform parent, float zLocalValue = 1.0f)
	{
		// Created at world z 0, then reparented and given a local z, so its depth is set relative
		// to the parent.
		Curtain obj = Create(camera, 0f);
		
		obj.transform.parent = parent;
		CUtility.SetLocalZPosition(obj.gameObject, zLocalValue);

		return obj;
	}

    // Utility

    public void Init(Camera camera, float zValue)
    {
        if (null == camera)
        {
			camera = Camera.mainCamera;
        }

        // Save handler

        m_camera = camera;
                
        // Position

        Vector3 vecPos = camera.transform.position;
        vecPos.z	= zValue;
                
        // Scale is 1% larger than the view: ortho size 5 and aspect 1.5 give 15.15 by 10.1.
        transform.localScale = new Vector3(	GetWidth (camera) * 1.01f,
                                            GetHeight(camera) * 1.01f,
                                            1f);
        transform.position   = vecPos;
		m_position			 = vecPos;
		
		// Cached so Update rescales only when the camera's size actually changes.
		m_orthoSize = m_camera.orthographicSize;
	}

	public float GetAlpha()
	{
		return renderer.material.color.a;
	}
	
	public void SetAlpha(float alpha)
	{
		// Zero alpha turns the renderer off instead of drawing it fully transparent; any other
		// value turns it back on.
		if (0f == alpha)
		{			
			renderer.enabled = false;
		}
		else 
		{
			if (false == renderer.enabled)
			{
				renderer.enabled = true;
			}
		
			Color color = renderer.material.color;							
        	color.a = alpha;
        	renderer.material.color = color;
		}
	}

    void Update()
    {
        if ((null != m_camera) && (m_camera.orthographicSize != m_orthoSize))
        {
            transform.localScale    = new Vector3(GetWidth (m_camera) * 1.01f,
                                                  GetHeight(m_camera) * 1.01f, 
                                                  1f);
			m_orthoSize	= m_camera.orthographicSize;
        }

		// Follow
		
		if (m_position != transform.position)
		{
			// x/y return to the stored position, but z follows the current one, so depth changes
			// made by a parent survive.
			m_position.z		= transform.position.z;
			transform.position	= m_position;
		}
    }

	public static float GetHeight(Camera camera)
	{
		if (null == camera)
		{
			camera	= Camera.mainCamera;
		}
		
		return camera.orthographicSize * 2.0f;
	}
	
	public static float GetWidth(Camera camera)
	{
		if (null == camera)
		{
			camera	= Camera.mainCamera;
		}
		
		// Width is height times aspect: size 5 and aspect 1.5 give 15.
		return camera.orthographicSize * camera.aspect * 2.0f;
	}
}

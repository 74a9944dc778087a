/*
 * Holds a copy of the CAlign settings last applied, plus the camera's pixel size, so CAlign.Update
 * can tell whether a new pass is needed. Set(align) copies everything after each pass.
 * IsChanged(align) compares field by field and returns at the first difference, while IsChanged()
 * and Set() look only at the pixel size.
 */
using UnityEngine;

class CAlignMirror
{
    //Variables
    bool m_cameraMainOn = false;
    public Camera m_camera = null;

    bool m_positionOn = false;
    Vector2 m_position = new Vector2(0,0);
    Vector2 m_positionOffset = new Vector2(0,0);

    bool m_sizeOn = false;
    Vector2 m_size = new Vector2(0,0);

    bool m_depthOn = false;
    float m_depth = 0.0f;

    CAlign.LIST_ANCHOR m_optListAnchor = CAlign.LIST_ANCHOR.CENTER;
    bool m_optSliderVertical = true;

    /// <summary>
    /// Pixel size at the last Set; a change in either value means the resolution changed.
    /// </summary>
    float m_pixelWidth = 0.0f;
    float m_pixelHeight = 0.0f;
	
    /// <summary>
    /// Refreshes only the pixel size and leaves the settings copy untouched; with no camera nothing
    /// changes.
    /// </summary>
    public void Set()
    {
        if (null != m_camera)
        {
            m_pixelWidth = m_camera.pixelWidth;
            m_pixelHeight = m_camera.pixelHeight;
        }
    }	
	
    public void Set(CAlign align)
    {
        m_cameraMainOn = align.m_cameraMainOn;
        // GetCamera is used instead of the field, so with m_cameraMainOn the current Camera.main
        // is stored.
        m_camera = align.GetCamera();

        m_positionOn = align.m_positionOn;
        m_position = align.m_position;
        m_positionOffset = align.m_positionOffset;

        m_depthOn = align.m_depthOn;
        m_depth = align.m_depth;

        m_sizeOn = align.m_sizeOn;
        m_size = align.m_size;

        m_optListAnchor = align.m_optListAnchor;
        m_optSliderVertical = align.m_optSliderVertical;

        if (null != m_camera)
        {
            m_pixelWidth = m_camera.pixelWidth;
            m_pixelHeight = m_camera.pixelHeight;
        }
    }

    public bool IsChanged()
    {
        // With no camera recorded, this always reports no change.
        if (null != m_camera)
        {
            if (m_pixelWidth != m_camera.pixelWidth)
            {
                return true;
            }
            if (m_pixelHeight != m_camera.pixelHeight)
            {
                return true;
            }
        }

        return false;
    }

    public bool IsChanged(CAlign align)
    {
        if (m_cameraMainOn != align.m_cameraMainOn)
        {
            return true;
        }
        // Calling GetCamera here also refreshes the component's m_camera from Camera.main when
        // that option is on.
        if (m_camera != align.GetCamera())
        {
            return true;
        }

        if (m_positionOn != align.m_positionOn)
        {
            return true;
        }
        // Unity compares Vector2 values approximately, so differences below its tolerance are not
        // seen as edits.
        if (m_position != align.m_position)
        {
            return true;
        }
        if (m_positionOffset != align.m_positionOffset)
        {
            return true;
        }

        if (m_depthOn != align.m_depthOn)
        {
            return true;
        }
        if (m_depth != align.m_depth)
        {
            return true;
        }

        if (m_sizeOn != align.m_sizeOn)
        {
            return true;
        }
        if (m_size != align.m_size)
        {
            return true;
        }

        if (m_optListAnchor != align.m_optListAnchor)
        {
            return true;
        }
        if (m_optSliderVertical != align.m_optSliderVertical)
        {
            return true;
        }

        if (null != m_camera)
        {
            if (m_pixelWidth != m_camera.pixelWidth)
            {
                return true;
            }
            if (m_pixelHeight != m_camera.pixelHeight)
            {
                return true;
            }
        }

        return false;
    }
}

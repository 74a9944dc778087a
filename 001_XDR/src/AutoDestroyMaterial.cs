/*
 * Destroys the renderer's material instance and its main texture when the object is destroyed, so
 * they do not outlive it.
 */
using UnityEngine;

public class AutoDestroyMaterial : MonoBehaviour
{

	Material	m_material;
	Texture		m_texture;

	// Use this for initialization
	void Awake ()
	{
		m_material = renderer.material;
		m_texture = renderer.material.mainTexture;
	}
	
	void OnDestroy()
	{
		if (null != m_texture)
		{
			Destroy(m_texture);
			m_texture = null;
		}
		
		if (null != m_material)
		{
			Destroy(m_material);
			m_material = null;
		}
	}
}

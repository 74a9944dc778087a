/*
 * Puts an image on this object's renderer material as its main texture, then sets the SpriteRoot
 * UVs to cover the whole texture and shows or hides the sprite according to ShowAfterDownload. The
 * image comes in one of three ways: DownloadImage runs the DownloadingImage coroutine, or a caller
 * passes a finished WWW or a Texture2D to an OnDownloadComplete overload. The tex field holds the
 * latest texture, and OnDestroy destroys it together with the renderer's material. When a download
 * fails, the sprite is hidden and the fetched texture is destroyed.
 */
using UnityEngine;
using System.Collections;

// WWW Image는 오브젝트의 Renderer 가 Material를 가지고 있다는 가정하에 WWW 이미지를 채운다
public class CWWWImage : MonoBehaviour
{
	[HideInInspector] public float wwwProgress;
	public bool ShowAfterDownload = true;

	[HideInInspector]
	public delegate void DownloadCompleteDelegate();
	public delegate void DownloadCompleteDelegate_Sprite(SpriteRoot sprite);
	private DownloadCompleteDelegate m_DownloadCompleteDelegate;
	private DownloadCompleteDelegate_Sprite m_DownloadCompleteDelegate_Sprite;

	private Texture2D tex;
	
	public void DownloadImage(string url)
	{
		StartCoroutine(DownloadingImage(url));
	}

	/// <summary>
	/// Waits for the request, then installs the texture on the renderer's material only when
	/// progress reached 1 with no error; otherwise the sprite is hidden and the texture is released.
	/// </summary>
	public IEnumerator DownloadingImage(string url)
	{
		WWW www = new WWW(url);
		yield return www;

		tex = www.texture;
		
		// Success needs both full progress and an empty error. A request that finished but carries
		// error text takes the else branch.
		if(www.progress == 1f && string.IsNullOrEmpty(www.error))
		{
			if(this == null)
			{
				yield return false;
			}
			
			if(!www.isDone)
			{
				yield return null;
			}
			
			// The old main texture is read before the swap and destroyed after it, so the material
			// never points at a destroyed texture.
			Texture oldtex = renderer.material.mainTexture;
			renderer.material.mainTexture = tex;
			
			// The rect (0,0,1,1) maps the full downloaded texture onto the sprite, whatever its
			// pixel size.
			gameObject.GetComponent<SpriteRoot>().SetUVs(new Rect(0, 0, 1, 1));
			
			wwwProgress = www.progress;
			Destroy(oldtex);
			
			GetComponent<SpriteRoot>().Hide(ShowAfterDownload? false : true);
			
			if(m_DownloadCompleteDelegate != null)
			{
				m_DownloadCompleteDelegate();
			}
		}
		else
		{
			GetComponent<SpriteRoot>().Hide(true);
			Destroy(tex);
		}
		// Once the texture has been taken from the request, the request is released.
		www.Dispose();
		www = null;
	}
		
	void OnDestroy()
	{
		if( null != tex )
		{
			Destroy( tex );
		}
		
		// In Unity, reading renderer.material creates a per-renderer material instance, and this
		// destroys that instance together with the object.
		if( Application.isEditor )
		{
			DestroyImmediate ( renderer.material );			
		}
		else
		{
			Destroy ( renderer.material );			
		}
	}

	/// <summary>
	/// Ignores a null photo. Otherwise it takes ownership of photo and destroys the texture held
	/// before, and it calls neither delegate.
	/// </summary>
	public void OnDownloadComplete(Texture2D photo)
	{
		if( null == photo )
			return;
		
		if( null != this )
		{
			renderer.material.mainTexture = photo ;
			
			gameObject.GetComponent< SpriteRoot >().SetUVs(new Rect(0, 0, 1, 1));			
			
			GetComponent< SpriteRoot >().Hide( ShowAfterDownload? false : true );
			if( null != tex )
			{
				Destroy( tex );				
			}

			tex = photo;
		}
	}

	public void SetDownloadCompleteDelegate(DownloadCompleteDelegate del)
	{
		m_DownloadCompleteDelegate = del;
	}

	public void SetDownloadCompleteDelegate_Sprite(DownloadCompleteDelegate_Sprite del)
	{
		m_DownloadCompleteDelegate_Sprite = del;
	}

	public void OnDownloadComplete(WWW www)
	{
		// Unity's overloaded == makes this true once the component has been destroyed, so a late
		// callback does nothing.
		if ( this == null )
			return;
			
		if ( null == www )
			return;
		
		tex = www.texture;
		
		if(www.progress == 1f && string.IsNullOrEmpty(www.error))
		{
			Texture oldtex = renderer.material.mainTexture;
			renderer.material.mainTexture = tex;

			gameObject.GetComponent<SpriteRoot>().SetUVs(new Rect(0, 0, 1, 1));
			
			wwwProgress = www.progress;
			Destroy(oldtex);

			GetComponent<SpriteRoot>().Hide(ShowAfterDownload? false : true);
			
			if(m_DownloadCompleteDelegate != null)
			{
				m_DownloadCompleteDelegate();
			}

			// Only this overload reports completion with the SpriteRoot.
			if (m_DownloadCompleteDelegate_Sprite != null)
			{
				m_DownloadCompleteDelegate_Sprite(GetComponent<SpriteRoot>());
			}
		}
		else
		{
			GetComponent<SpriteRoot>().Hide(true);
			Destroy(tex);
		}
		www.Dispose();
		www = null;
	}
}

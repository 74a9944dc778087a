/*
 * Drives the scene's weather between clean, rain and snow. SetWeather is the path that switches
 * state: it shows or hides the rain root and the snow emitter and places the rain around the
 * player model. It does nothing without a player, while the GUI is not ready, or when the weather
 * would not change. While it rains, Update scrolls two rain layers down and snaps each back to a
 * cached start once it falls past rainHeight. With isAutoChange set, Update also picks a random
 * weather every 10 to 19 seconds, only while the fighting state is Ready.
 */
using UnityEngine;

public class EnvironmentManager : MonoBehaviour 
{
	
	private eWeather	currWeather	= eWeather.eClean;
	
	public Transform target	= null;
	public GameObject	rainEffectRoot		= null;
	public GameObject	rainFX0				= null;
	public GameObject	rainFX1				= null;
	public Transform	rainSplashForZoomIn	= null;
	/// <summary>
	/// Starting position of the first rain layer, recorded by SetRainTarget and used by Update to
	/// reset both layers.
	/// </summary>
	private Vector3		cashedRain0Pos;
	public float	rainSpeed		= 10.0f;
	public float	rainHeight		= -6.0f;
	
	public	GameObject	snowParticle				= null;
	
	public	bool		isShowDebugButton			= false;
	private	GameObject	lensFlare					= null;
	
	private bool isAmbientChangeToDark	= false;
	private bool isAmbientChangeToBright	= false;
	public float ambientDark	= 0.5f;
	public float ambientChangeSpeed	= 1;
	
	
	private static EnvironmentManager _inst = null;
	
	/// <summary>
	/// Returns null when no object named EnvironmentManager exists; nothing is cached then, so
	/// later calls search again.
	/// </summary>
	public static EnvironmentManager	GetInstance()
	{
		if(_inst == null)	
		{
			if(GameObject.Find("EnvironmentManager")==null)
				return null;
			_inst =	GameObject.Find("EnvironmentManager").GetComponent<EnvironmentManager>();
		}	
		return _inst;	
	}
	
	float timeToChangeWeather = 0;
	public bool	isAutoChange = true;
	void Start ()
	{
		// The int overload of Random.Range excludes the upper bound, giving 10 to 19 seconds.
		timeToChangeWeather = Random.Range(10, 20);
	}
	
	void 	Update ()
	{
		if (Global.isUpdateDisable)
			return;
		
		switch(currWeather)
		{
		case eWeather.eClean:
			{
				
			}
			break;
		case eWeather.eRain:
			{
				if(rainFX0 == null || rainFX1 == null)
					return;
				
				// With rainSpeed 10 and a 0.02 s frame, each layer falls 0.2 units this frame.
				float	deltaY	= -rainSpeed * Time.deltaTime;
				Vector3	pos	= rainFX0.transform.position;
				pos.y += deltaY;
				rainFX0.transform.position	= pos;
				if(pos.y <= rainHeight)
				{
					rainFX0.transform.position	= cashedRain0Pos;
				}
				
				pos	= rainFX1.transform.position;
				pos.y += deltaY;
				rainFX1.transform.position	= pos;
				if(pos.y <= rainHeight)
				{
					rainFX1.transform.position	= cashedRain0Pos;
				}
			}
			break;
		case eWeather.eSnow:
			{
				
			}
			break;
		}
		
		if (isAutoChange)
		{
			// Returning here also freezes the countdown until the fighting state is back to Ready.
			if (FightingSystemManager.GetInstance().GetFightingState() != eFightingState.Ready)
				return;
				
			if(timeToChangeWeather <= 0)
			{
				// A roll of 0 or 1 gives clean, 2 gives rain and 3 gives snow, so clean is twice
				// as likely as either other.
				int change = Random.Range(0, 4);
				if (change <= 1)
					SetWeather(eWeather.eClean);
				else if (change == 2)
					SetWeather(eWeather.eRain);
				else if (change == 3)
					SetWeather(eWeather.eSnow);
				
				timeToChangeWeather = Random.Range(10, 20);
			}
			else
			timeToChangeWeather -= Time.deltaTime;
		}
		
	}
	

	
	public	void	Release()
	{
		target		= null;
		rainFX0		= null;
		rainFX1		= null;
		rainEffectRoot	= null;
		rainSplashForZoomIn	= null;
		snowParticle= null;
		lensFlare	= null;
	}
	
	public	void	UpdateWeather()
	{
		// Casts the stored weather number straight to eWeather, so it must match the enum's
		// values.
		SetWeather((eWeather)GameState.m_nWeather);
	}
	
	public void SetWeather(eWeather w)
	{
		if (GameManager.GetInstance() == null || GameManager.GetInstance().GetPlayer() == null)
		{
			return;
		}

		// Random.Range(0, 2) yields 0 or 1, picking rain or snow with equal odds before the
		// same-weather check.
		if (w == eWeather.eCloudyRandom)
		{
			int cur = Random.Range (0, 2);
			
			if (cur == 0)
				w = eWeather.eRain;
			else
				w = eWeather.eSnow;
		}
			
		if (w == currWeather)
		{
			return;
		}
		
		// A missing GUIManager does not block the change; only an existing one outside eReady
		// does.
		if (GUIManager.GetInstance() != null && GUIManager.GetInstance().GetState() != eGUIState.eReady)
		{
			return;
		}

		switch(w)
		{
			case eWeather.eClean:
			{
				SetAmbient(false);
				
				// Leaving rain hides the rain layers and then moves them back onto the player
				// model.
				if (currWeather == eWeather.eRain)
				{
					if(GameManager.GetInstance().GetPlayer() == null)
					{
						return;
					}
					target	= GameManager.GetInstance().GetPlayer().GetPlayerModelTransform();

					HideRainEffect();
					SetRainTarget(target);
				}
				else if (currWeather == eWeather.eSnow)
				{
					HideSnowEffect();
				}
				
			}
			break;
		case eWeather.eRain:
			{
				HideSnowEffect();
				ShowRainEffect();
				target	= GameManager.GetInstance().GetPlayer().GetPlayerModelTransform();
				SetRainTarget(target);
			}
			break;
		case eWeather.eSnow:
			{
				if (currWeather == eWeather.eRain)
				{
					HideRainEffect();
				}
				
				ShowSnowEffect();
			}
			
			break;
		}
		
		// Recorded only after the switch, so the cases above compare against the previous weather.
		currWeather	= w;
	}

	public	void	SetRainTarget(Transform trans)
	{
		target	= trans;
		
		if(rainFX0 == null && rainFX1 == null)	return;
		
		// rainFX0 goes 3 above the target and rainFX1 5 higher still; a target at y 0 puts them at
		// 3 and 8. The splash object takes the target's x and z at y 0.
		Vector3	pos	= target.transform.position;
		pos.y += 3.0f;
		rainFX0.transform.position	= pos;
		cashedRain0Pos	= pos;
		pos.y	+= 5.0f;
		rainFX1.transform.position	= pos;
		
		Vector3	size	= target.transform.position;
		size.y	= 0.0f;
		rainSplashForZoomIn.transform.position	= size;
	}
	
	public	void	SetSnowTarget(Transform trans)
	{
		if(snowParticle == null)	return;
		
		target	= trans;
		
		Vector3	pos	= target.transform.position;
		pos.y += 3.5f;
		snowParticle.transform.position	= pos;
	}
	
	public void SetAmbient(bool isDark)
	{
		if (isDark)
		{
			isAmbientChangeToDark = true;
			isAmbientChangeToBright = false;
		}
		else
		{
			isAmbientChangeToDark = false;
			isAmbientChangeToBright = true;
		}
	}
	
	
	public	void	ShowRainEffect()
	{
		if(rainEffectRoot == null)		return;
		
		rainEffectRoot.SetActiveRecursively(true);
	}
	
	public	void	HideRainEffect()
	{
		if(rainEffectRoot == null)		return;
		
		rainEffectRoot.SetActiveRecursively(false);
	}
	
	public	void	ShowSnowEffect()
	{
		if(snowParticle == null)		return;
		
		ParticleEmitter	emitter	= snowParticle.GetComponent<ParticleEmitter>();
		emitter.emit	= true;
	}
	
	public	void	HideSnowEffect()
	{
		if(snowParticle == null)		return;
		
		ParticleEmitter	emitter	= snowParticle.GetComponent<ParticleEmitter>();
		emitter.emit	= false;
	}
	
	/// <summary>
	/// Copies the colour of the shared material on the object tagged Ambient into the scene's
	/// ambient light, then deactivates that object. With no such object the ambient light is set to
	/// white.
	/// </summary>
	public void SetAmbient()
	{
		GameObject cur = GameObject.FindGameObjectWithTag ("Ambient");
		
		if (cur == null)
		{
			RenderSettings.ambientLight = new Color (1f, 1f, 1f, 1f);
			return;
		}
		
		Material ambientLightBrightColor = cur.renderer.sharedMaterial;
		
		if( ambientLightBrightColor == null)	
		{
			return;
		}
		RenderSettings.ambientLight	= ambientLightBrightColor.color;
		
		cur.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Shows or hides the current weather's visuals without changing currWeather. For snow it
	/// switches the whole snow object on or off, whereas ShowSnowEffect and HideSnowEffect only
	/// switch its emission.
	/// </summary>
	public void Show(bool show)
	{
		if (show)
		{
			if (currWeather == eWeather.eClean)
				return;
			
			if (currWeather == eWeather.eRain)
			{
				ShowRainEffect();
				
				if (target != null)
					SetRainTarget(target.transform);
			}
			else if (currWeather == eWeather.eSnow)
			{
				snowParticle.gameObject.SetActiveRecursively(true);
			}
		}
		else
		{
			if (currWeather == eWeather.eClean)
				return;
			
			if (currWeather == eWeather.eRain)
			{
				HideRainEffect();
			}
			else if (currWeather == eWeather.eSnow)
			{
				snowParticle.gameObject.SetActiveRecursively(false);
			}
		}
	}
}

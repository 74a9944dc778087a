/*
 * Static helpers for child lookups, one-shot sounds, name splitting, a popup, keyboard setup,
 * asset bundle checks and a custom random generator. The generator's state is the pair randseed
 * and randseedIdx. InitRand seeds them from System.Random, IncreaseRandFactor nudges them, and
 * GetRand mixes and advances them on every call.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

public class UtilityFunction
{
    private static int randseed = 0;
    private static int randseedIdx = 0;
    private static System.Random rand = new System.Random();

    public UtilityFunction()
    {
    }

    public static GameObject GetChildObject(GameObject obj, string strName)
    {
        // Passing true includes inactive children. The search also covers obj itself and returns
        // the first match in the order the components come back.
        Transform[] componentsInChildren = obj.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            if (componentsInChildren[i].name == strName)
            {
                return componentsInChildren[i].gameObject;
            }
        }
        return null;
    }

    public static GameObject GetChildObjectEx(GameObject obj, string strName)
    {
        Transform[] componentsInChildren = obj.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < componentsInChildren.Length; i++)
        {
            // This is a substring match, so a short name may hit an earlier, unrelated child.
            if (componentsInChildren[i].name.Contains(strName))
            {
                return componentsInChildren[i].gameObject;
            }
        }
        return null;
    }

    public static GameObject GetChildAnimationObject(GameObject obj)
    {
        Animation[] componentsInChildren = obj.GetComponentsInChildren<Animation>(true);
        if (componentsInChildren.Length > 0 && componentsInChildren[0] != null)
        {
            return componentsInChildren[0].gameObject;
        }
        return null;
    }

    public static AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        // The temporary object carries the source and is destroyed after the clip's length, so the
        // returned source lives only that long.
        GameObject obj2 = new GameObject("One shot audio");
        obj2.transform.position = position;
        AudioSource source = (AudioSource)obj2.AddComponent("AudioSource");
        source.rolloffMode = AudioRolloffMode.Logarithmic;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        UnityEngine.Object.Destroy(obj2, clip.length);
        return source;
    }

    public static bool GetItemNameNMaterialName(string fullName, ref string prefabName, ref string matName)
    {
        char[] separator = { '_' };
        string[] strArray = fullName.Split(separator);
        prefabName = fullName;
        matName = string.Empty;
        // Only names with exactly four underscore parts are split. Example: a_b_c_2 gives prefab
        // a_b_c and material a_b_c_2, while a_b_c_0 gives prefab a_b_c and no material. Any other
        // count returns false, with prefabName left as the full name.
        if (strArray.Length == 4)
        {
            int index = fullName.LastIndexOf('_');
            prefabName = fullName.Substring(0, index);
            if (strArray[3].CompareTo("0") != 0)
            {
                matName = fullName;
            }
        }
        else
        {
            return false;
        }
        return true;
    }

    public static void SetGraphicQualitySetting()
    {
    }

    public static void SetKeyboardSetting()
    {
        TouchScreenKeyboard.autorotateToPortrait = false;
        TouchScreenKeyboard.autorotateToLandscapeLeft = false;
        TouchScreenKeyboard.autorotateToLandscapeRight = false;
    }
    
    public static void ShowBasicSPopup( string title, string content )
    {
        if( GUIManager.GetInstance() == null ) return;

		// Any existing popup is dropped first so that a fresh one is shown.
		if( PopupBasicS.IsExist() )
			PopupBasicS.DelInstance();
		PopupBasicS popup = PopupBasicS.GetInstance();
		popup.ShowModal( GUIManager.GetInstance().gameObject.transform, GUIManager.GetInstance().m_GUICamera,
						GUIManager.GetInstance(), null, PopupBasicS.Layout.OK, false, false );
		CUtility.SetLocalZPosition(popup.gameObject, -50f);
		popup.SetText( title, content );
		// The curtain sits one unit behind the popup and is parented to it, so destroying the
		// popup takes the curtain with it.
		Curtain curtain = Curtain.Create( GUIManager.GetInstance().m_GUICamera, popup.transform.position.z + 1 );
		curtain.transform.parent = popup.transform;
    }

    public static void InitRand()
    {
        // The index starts below 10000 and the seed below 100000.
        randseedIdx = rand.Next() % 10000;
        randseed = rand.Next() % 100000;
    }

    public static void IncreaseRandFactor()
    {
        randseedIdx++;
        randseed += randseedIdx;
        // Values past two billion are reset to small random numbers.
        if (2000000000 < randseedIdx)
        {
            randseedIdx = rand.Next() % 10000;
        }
        if (2000000000 < randseed)
        {
            randseed = rand.Next() % 10000;
        }
    }

    public static int GetRand(int min, int max)
    {
        // The span excludes max, and min equal to max returns 0.
        int num = max - min;
        if (0 == num)
        {
            return 0;
        }
        randseedIdx = (randseedIdx < 0) ? -randseedIdx : randseedIdx;
        // C# arithmetic is unchecked here, so squaring wraps; the sign is dropped below.
        int num2 = (randseed * randseed) + randseedIdx;
        randseed += (num2 + (randseed % 11)) + (randseed % 7);
        num2 = (num2 < 0) ? -num2 : num2;
        // Negating int.MinValue leaves it negative, so this check catches that one value.
        if (num2 < 0)
        {
            num2 = 0;
        }
        randseed = (randseed < 0) ? -randseed : randseed;
        // Example: GetRand(3, 8) reduces by 5 to 0..4 and returns 3..7.
        num2 = num2 % num;
        return (num2 + min);
    }

    public static bool IsExistAssetBundle(eResourceType type, string name)
    {
        string habPath2 = Define.GetHabPath2(type, name);
        // A bare scheme with no path means the bundle is treated as absent.
        if (habPath2 == "file://")
        {
            return false;
        }
        return true;
    }
}

/*
 * Holds a static FishUI field exposed read-only through instance.
 */
using UnityEngine;

public class FishUI : MonoBehaviourEx {
	static FishUI m_instance = null;
	public static FishUI instance { get { return m_instance; } }
	
}

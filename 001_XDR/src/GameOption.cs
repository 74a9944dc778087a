/*
 * Loads the game option message from a file into statics, storing its version and turning
 * m_secondImpactValue on when the map holds "1" under its key.
 */
using UnityEngine;

public class GameOption
{
	public static string m_secondImpactKey = "secondimpact";
	public static int m_nVersion;
	public static bool m_secondImpactValue;

	public static void LoadMaster()
	{
		CYLERIX_FISHING_GameOptionToC msg = CUtility.LoadMessageFromFile<CYLERIX_FISHING_GameOptionToC>(GamePath.GameOptionPath);
		SetMaster(msg);
	}

	public static void SetMaster(CYLERIX_FISHING_GameOptionToC msg)
	{
		if (null == msg)
			return;

		m_nVersion = msg.nVersion;

		// Nothing here sets it back to false, so a later message without "1" leaves it on.
		if (msg.mapData.ContainsKey(m_secondImpactKey) && "1" == msg.mapData[m_secondImpactKey])
			m_secondImpactValue = true;
	}

	public static void _DebugPrint()
	{
	}
}

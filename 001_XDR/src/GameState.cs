/*
 * Static, instance-free store for session choices and results shared across scenes: the selected
 * fishery, point and aquarium, the weather, competition settings and records, tutorial and
 * scene-navigation flags, and the latest quest messages. Any code can read or overwrite these
 * values directly.
 */
using UnityEngine;

public class GameState
{
	
	// 지정된 낚시터
	public static int m_selectedFishery = 0;
	public static string selectedFisheryName = "Korea";
	public static string selectedFisheryPrefabName = "NymphA";

	// 지정된 낚시포인트
	public static int m_selectedFisheryPoint = 0;	
	
	// 지정된 어항
	public static int m_selectedAquarium = 0;
	
	// 날씨
	public static int m_nWeather;
	
	// 대회 타입
	public static int m_nCompetitionType;
	public static int m_nCompetitionId;
	public static int m_nCompetitionRareCount;
	public static int m_nCompetitionRareRemainCount;
	/// <summary>
	/// Three record values, for first, second and third place.
	/// </summary>
	public static long m_llCompetitionBiggest1st;
	public static long m_llCompetitionBiggest2nd;
	public static long m_llCompetitionBiggest3rd;
	
	public static bool m_bTutorialMode;
	/// <summary>
	/// Name of the scene to return to; it starts as "GameMainScene" and the sub-scene starts empty.
	/// </summary>
	public static string m_strPreviousScene = "GameMainScene";
	public static string m_strPreviousSubScene = string.Empty;
	public static bool m_bCurtain;
	
	// 퀘스트 완료 했는지
	public static bool m_bSubQuestResult;
	public static bool m_bExistSubQuestReadyPopup;
	public static CYLERIX_FISHING_SubQuestGetToC subQuest;
	public static CYLERIX_FISHING_QuestCompleteToC questComplete;

	public static void Save()
	{
	}
	
	public static void Load()
	{
	}
}

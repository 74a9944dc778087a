/// <summary>
/// The character's gender (m_userInfo.nCharacterGender): 0 plays the male voices ("fish_vo_m_*").
/// </summary>
public enum eGender
{
	MALE	= 0,
	FEMALE	= 1,
}

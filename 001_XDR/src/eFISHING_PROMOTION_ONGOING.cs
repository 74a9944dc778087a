/// <summary>
/// Event codes of the promotions the server announces (promotion master data, m_nEvtCode).
/// GameMainScene opens the review event popup while this one has started.
/// </summary>
public enum eFISHING_PROMOTION_ONGOING
{
	Fishing_Event_Mgr_Ready_MiroVex_Site_Spec10_2	= 1,
}

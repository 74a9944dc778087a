/// <summary>
/// The contest ticket button's state sent by the server (nTicketButtonState), as CompetitionData
/// numbers them.
/// </summary>
public enum BUTTON_STATE
{
	BUY_TIKET		= CompetitionData.CAN_BUY_TICKET,
	JOIN_CONTEST	= CompetitionData.BOUGHT_TICKET,
	NOW_CONTEST		= CompetitionData.COMPETITION,
	TICKET_CLOSE	= CompetitionData.CLOSE,
	BUT_WORK		= CompetitionData.LOWLEVEL,		// below the contest's level: the button stays off
}

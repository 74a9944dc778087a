/// <summary>
/// Mail type filter of the mail requests (nMessageType): BOTH asks for every type of mail.
/// </summary>
public enum _HSPMessageType
{
	BOTH = 0,
}

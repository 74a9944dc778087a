/// <summary>
/// One cell read by CSVParser. A number cell holds its value in both m_int and m_float; m_string
/// always holds the cell's text. m_endOfRow is true for the last cell of a row.
/// </summary>
public class CSVCell
{
	/// <summary>
	/// mulData passes the values as plain numbers: 2 for a number column, 3 for a text column.
	/// </summary>
	public enum CSVDataType
	{
		EMPTY	= 0,
		FLOAT	= 1,
		LONG	= 2,
		STRING	= 3,
	}

	public CSVDataType	m_type		= CSVDataType.EMPTY;
	public string		m_string	= string.Empty;
	public long			m_int;
	public float		m_float;
	public bool			m_endOfRow;
}

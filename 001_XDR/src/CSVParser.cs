using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads a comma separated text cell by cell, row after row. Quoted cells may hold commas, line
/// breaks and doubled quotes.
/// </summary>
public class CSVParser
{
	private string	m_text;
	private int		m_pos;

	public CSVParser(string text)
	{
		m_text	= (null == text) ? string.Empty : text;
		m_pos	= 0;
	}

	/// <summary>
	/// Skips whole lines (the header row, for example).
	/// </summary>
	public void SkipRows(int count)
	{
		for (int i = 0; i < count && m_pos < m_text.Length; i++)
		{
			int end = m_text.IndexOf('\n', m_pos);
			m_pos = (end < 0) ? m_text.Length : end + 1;
		}
	}

	/// <summary>
	/// True when only blank lines are left.
	/// </summary>
	public bool IsFinished()
	{
		for (int i = m_pos; i < m_text.Length; i++)
		{
			if (m_text[i] != '\r' && m_text[i] != '\n')
				return false;
		}
		return true;
	}

	public CSVCell GetNextCell()
	{
		CSVCell cell = new CSVCell();
		StringBuilder sb = new StringBuilder();
		bool quoted = false;

		if (m_pos < m_text.Length && m_text[m_pos] == '"')
		{
			quoted = true;
			m_pos++;
		}

		while (m_pos < m_text.Length)
		{
			char c = m_text[m_pos];
			if (quoted)
			{
				m_pos++;
				if (c == '"')
				{
					if (m_pos < m_text.Length && m_text[m_pos] == '"')
					{
						sb.Append('"');
						m_pos++;
					}
					else
					{
						quoted = false;
					}
				}
				else
				{
					sb.Append(c);
				}
			}
			else if (c == ',' || c == '\r' || c == '\n')
			{
				break;
			}
			else
			{
				sb.Append(c);
				m_pos++;
			}
		}

		// A comma ends the cell; a line break or the end of the text also ends the row.
		if (m_pos < m_text.Length && m_text[m_pos] == ',')
		{
			m_pos++;
		}
		else
		{
			cell.m_endOfRow = true;
			if (m_pos < m_text.Length && m_text[m_pos] == '\r')
				m_pos++;
			if (m_pos < m_text.Length && m_text[m_pos] == '\n')
				m_pos++;
		}

		cell.m_string = sb.ToString();
		string value = cell.m_string.Trim();
		long l;
		double d;
		if (value.Length == 0)
		{
			cell.m_type = CSVCell.CSVDataType.EMPTY;
		}
		else if (long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
		{
			cell.m_type		= CSVCell.CSVDataType.LONG;
			cell.m_int		= l;
			cell.m_float	= l;
		}
		else if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
		{
			cell.m_type		= CSVCell.CSVDataType.FLOAT;
			cell.m_int		= (long)d;
			cell.m_float	= (float)d;
		}
		else
		{
			cell.m_type		= CSVCell.CSVDataType.STRING;
		}

		return cell;
	}

	/// <summary>
	/// Checks that the cell has the expected type and that it is the last cell of its row exactly
	/// when endOfRow is true. A STRING column accepts any cell, numbers included, and a number
	/// column (LONG or FLOAT) any number. name names the column in the error log.
	/// </summary>
	public bool IsValidCell(CSVCell cell, CSVCell.CSVDataType type, bool endOfRow, string name)
	{
		if (null == cell)
		{
			Debug.LogError("CSVParser : no cell for " + name);
			return false;
		}
		bool isNumber = (cell.m_type == CSVCell.CSVDataType.LONG || cell.m_type == CSVCell.CSVDataType.FLOAT);
		bool wantNumber = (type == CSVCell.CSVDataType.LONG || type == CSVCell.CSVDataType.FLOAT);
		if (type != CSVCell.CSVDataType.STRING && cell.m_type != type && !(isNumber && wantNumber))
		{
			Debug.LogError("CSVParser : " + name + " is not " + type + " : " + cell.m_string);
			return false;
		}
		if (cell.m_endOfRow != endOfRow)
		{
			Debug.LogError("CSVParser : wrong cell count in the row at " + name);
			return false;
		}
		return true;
	}

	public bool IsValidCell(CSVCell cell, int type, bool endOfRow, string name)
	{
		return IsValidCell(cell, (CSVCell.CSVDataType)type, endOfRow, name);
	}
}

/*
 * Holds the list of mul entries parsed from a CSV text asset; DownloadScript fills it after
 * loading mulList and marks an entry downloaded when its file completes.
 */
using UnityEngine;
using System.Collections.Generic;

public class mulSpec
{
	public int		m_mulIdx;
	public string	m_mulName;
	public bool		m_bEnd;
	public bool		m_bDownComplete;
	
	public mulSpec(){}
	
	public mulSpec( int idx , string name, bool bEnd )
	{
		m_mulIdx 	= idx;
		m_mulName 	= name;
		m_bEnd		= bEnd;
	}
	
	public void downComplete( bool bDownComplete )
	{
		m_bDownComplete = bDownComplete;
	}	

	/// <summary>
	/// Zero maps to false and any other value to true.
	/// </summary>
	public bool intTobool( int iEnd )
	{
		if( iEnd == 0 )
		{
			return false;
		}
		return true;
	}
}

public class mulData
{
	#region Variables
	public static LinkedList<mulSpec > m_mulList = new LinkedList<mulSpec>();
	#endregion
	
	
	/// <summary>
	/// Skips the header row, then reads rows of index, name and end flag until the parser reports
	/// it is finished. A null asset or any invalid cell clears the whole list and returns false.
	/// Entries are appended, so loading twice without clearing keeps the earlier ones.
	/// </summary>
	public static bool LoadmulData( TextAsset ta )
	{
		if( null == ta )
		{
			return LoadFail();
		}
		
		CSVParser CP = new CSVParser(ta.text);
		CP.SkipRows(1);
		
		do
		{				
			mulSpec	Data 	= new mulSpec();
			CSVCell Cell;

            Cell = CP.GetNextCell();
            if (CP.IsValidCell(Cell, 2, false, "mul index") == false)
			{
                return LoadFail();
            }
			Data.m_mulIdx = (int)Cell.m_float;			

			Cell = CP.GetNextCell();
            if (CP.IsValidCell(Cell, 3, false, "mul name") == false)
			{
                return LoadFail();
            }
			Data.m_mulName = Cell.m_string;

			Cell = CP.GetNextCell();
            if (CP.IsValidCell(Cell, 2, true, "end of mul") == false)
            {
                return LoadFail();
            }
			Data.m_bEnd = Data.intTobool((int)Cell.m_float);

            Data.m_bDownComplete = false;
			m_mulList.AddLast(Data);
						
		}while( !CP.IsFinished() );
		
		
		return true;
	}
	
	private static bool LoadFail()
	{
		m_mulList.Clear();
		return false;
	}
	
	
	public static void PrintmulData()
	{
		foreach( mulSpec value in mulData.m_mulList )
		{

		}

	}

}

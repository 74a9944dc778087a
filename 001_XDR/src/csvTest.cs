/*
 * Checks the CSV text asset Data/FisheryData. After skipping one header row it reads nine cells
 * per row and validates each with CSVParser.IsValidCell against an expected type and column label.
 * It returns false when the asset is missing or at the first failing cell, and true once the
 * parser reports it is finished.
 */
using UnityEngine;

public class csvTest : MonoBehaviour 
{

	// Use this for initialization
	void Start()
	{
		LoadFisheryData();
	}
	
	public bool LoadFisheryData()
	{		
		TextAsset textAsset = Resources.Load( "Data/FisheryData" ) as TextAsset;
		
		if( null == textAsset )
		{
			return false;
		}
		
		CSVParser csvParser = new CSVParser( textAsset.text );
		// The header row is skipped so that the first cell read belongs to the first data row.
		csvParser.SkipRows( 1 );
		
		do
		{
			CSVCell cell;
			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.STRING, false, "書店名" ) ) return false;
			string store = cell.m_string;
			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.LONG, false, "店名：コード" ) ) return false;
			long id = cell.m_int;
			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.LONG, false, "店名：プライス" ) ) return false;
			long price = cell.m_int;
			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.LONG, false, "店名：距離制限" ) ) return false;
			long limit = cell.m_int;
 			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.LONG, false, "キャラクター最小" ) ) return false;
			float charaMin = cell.m_float;
			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.LONG, false, "キャラクター最大" ) ) return false;
			float charaMax = cell.m_float;
			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.STRING, false, "魚の名前kor" ) ) return false;
			string korean = cell.m_string;
			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.STRING, false, "魚の名前jpn" ) ) return false;
			string japanese = cell.m_string;
			
			cell = csvParser.GetNextCell();
			if( !csvParser.IsValidCell( cell, CSVCell.CSVDataType.STRING, true, "魚の名前eng" ) ) return false;
			string english = cell.m_string;
			
		} while( !csvParser.IsFinished() );
		
		return true;
	}
}

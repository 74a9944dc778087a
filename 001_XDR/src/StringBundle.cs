/*
 * A lazily created single instance reads the "strings" text resource into a key-to-value
 * dictionary. LoadStrings parses the resource only while no dictionary exists. Reset drops the
 * dictionary so the next LoadStrings reloads it. GetString returns an empty string for unknown
 * keys or before loading.
 */
using System.Collections.Generic;
using UnityEngine;

/**
 * @brief	"strings" 텍스트 리소스에 정의된 문자열을 읽어온다.
 */
public class StringBundle
{
    private Dictionary<string, string> m_dicStrings;

    private static StringBundle m_instance = null;
    public static StringBundle GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new StringBundle();
        }

        return m_instance;
    }

	public void Reset()
	{
		if( m_dicStrings != null )
			m_dicStrings.Clear();

		m_dicStrings		= null;
	}

	public void LoadStrings()
	{
		if( m_dicStrings != null )
			return;

		m_dicStrings		= new Dictionary<string, string>();

		TextAsset asset		= ResourceManager.GetInstance().LoadHab<TextAsset>( eResourceType.TextAsset, "strings" );
		if( null != asset )
		{
			// Splitting on '\n' alone leaves any '\r' on each line; the Trim calls below remove
			// it.
			string[] lines	= asset.text.Split( '\n' );

			foreach( string textLine in lines )
			{
				int nIndex	= textLine.IndexOf( '=' );
				// '=' must be neither the first nor the last character: "a=" and "=b" are both
				// skipped.
				if( 0 < nIndex && textLine.Length - 1 > nIndex )
				{
					string sKey		= textLine.Substring( 0, nIndex );
					string sValue	= textLine.Substring( nIndex + 1 );
					sKey			= sKey.Trim();
					sValue			= sValue.Trim();
					if( 0 != sKey.Length && 0 != sValue.Length )
					{
						// The first definition of a key wins; later duplicates are ignored.
						if( m_dicStrings.ContainsKey( sKey ) )
						{
							continue;
						}

						// Turns a literal backslash-n in the file into a real line break.
						sValue				= sValue.Replace( "\\n", "\n" );

						m_dicStrings[ sKey ]	= sValue;
					}
				}
			}
		}
	}

	public string GetString( string key )
	{
		if( m_dicStrings == null )
			return string.Empty;

		if( !m_dicStrings.ContainsKey( key ) )
		{
			return string.Empty;
		}

		return m_dicStrings[ key ];
	}
}

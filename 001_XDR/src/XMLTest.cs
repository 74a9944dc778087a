/*
 * Reads a word list from Resources/Test/Test.xml under Application.dataPath into the static
 * m_dataEntity, using XmlSerializer. DataEntity maps a data root that holds a words list of word
 * elements, and each word's id, en, ko and voice attributes fill the four WordEntity properties.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

public class XMLTest {
 
	//	単語リストデータ
	public static DataEntity m_dataEntity= null;
	
	/// <summary>
	/// 単語リストデータ(.xml)の読み込み
	/// </summary>
	public static void LoadXML() {
		// Any failure, such as a missing file or malformed XML, is swallowed. m_dataEntity then
		// keeps its previous value, which is null if no load has succeeded.
		try
		{
			//	読み込むデータ(.xml)の読み込み
			StreamReader reader = new StreamReader( Application.dataPath + "/Resources/Test/Test.xml" );
			string xmlText = reader.ReadToEnd();
			StringReader textReader = new StringReader(xmlText);
			XmlTextReader xmlReader = new XmlTextReader(textReader);
			xmlReader.XmlResolver = null;
			XmlSerializer xmlSeri = new XmlSerializer(typeof(DataEntity));
			m_dataEntity = xmlSeri.Deserialize(xmlReader) as DataEntity;
		}
		catch(Exception)
		{
		}
	}
		
}

/// <summary>
/// 単語読みリスト用(.xml)のData構造用クラス
/// </summary>
[XmlRoot("data")]
public class DataEntity
{
    private List<WordEntity> m_words = new List<WordEntity>();

    /// <summary>
    /// 単語リスト
    /// </summary>
    [XmlArray("words")]
    [XmlArrayItem("word")]
    public WordEntity[] Words
    {
        // The getter returns a new array each time, so changing the returned array does not alter
        // the stored list; the setter copies the given array into a fresh list.
        get { return m_words.ToArray(); }
        set { m_words = new List<WordEntity>(value); }
    }
}

/// <summary>
/// 単語用のクラス
/// </summary>
[XmlRoot("word")]
public class WordEntity
{
	int     m_id;
	string  m_englishWord;
	string  m_koreanWorad;
	string  m_voiceFileName;
	
    /// <summary>
    /// ID
    /// </summary>
    [XmlAttribute("id")]
    public int ID
    {
        get { return m_id; }
        set { m_id = value; }
    }

    /// <summary>
    /// 英語
    /// </summary>
    [XmlAttribute("en")]
    public string EnglishWord
    {
        get { return m_englishWord; }
        set { m_englishWord = value; }
    }

    /// <summary>
    /// 韓国語
    /// </summary>
    [XmlAttribute("ko")]
    public string KoreanWord
    {
        get { return m_koreanWorad; }
        set { m_koreanWorad = value; }
    }

    /// <summary>
    /// 読み上げ音声
    /// </summary>
    [XmlAttribute("voice")]
    public string Voice
    {
        get { return m_voiceFileName; }
        set { m_voiceFileName = value; }
    }
}

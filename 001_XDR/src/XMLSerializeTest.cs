/*
 * Saves and loads one sample UserData record as XML. OhSave fills a UserData, serializes it to a
 * UTF-8 string with XmlSerializer and writes it to SaveData.xml in Application.dataPath. OhLoad
 * reads that file back and deserializes it when the text is not empty. Both paths pass the text
 * through _data. OhLoad needs the file to exist, because File.OpenText throws when it does not.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

public class XMLSerializeTest
{
    //======================================================
    private bool _ShouldSave;
    private bool _ShouldLoad;
    private bool _SwitchSave;
    private bool _SwitchLoad;
    private string _FileLocation;
    private string _FileName;
    public GameObject _Player;
    private UserData myData;
    private string _data;

	//======================================================
	public void OhLoad()
    {
        LoadXML();
        if (_data.ToString() != "")
        {
            myData = (UserData)DeserializeObject(_data);
        }
    }

    public void OhSave()
    {
        _FileLocation = Application.dataPath;
        _FileName = "SaveData.xml";

        myData = new UserData();
        myData.x = 18;
        myData.y = 28;
        myData.z = 69;
        myData.name = "show me the money";
		myData.link.Add(10);
		myData.link.Add(9);
		myData.link.Add(8);
		myData.link.Add(7);
		
        _data = SerializeObject(myData);
        CreateXML();
    }
	//======================================================
    public class UserData
    {
        public float x;
        public float y;
        public float z;
        public string name;
		public List<int> link;
		
		/// <summary>
		/// XmlSerializer needs a public parameterless constructor; creating link here lets OhSave
		/// add values right away.
		/// </summary>
		public UserData()
		{
			link = new List<int>();
		}
    }

	//======================================================
	// UTF-8 のバイト配列を文字列に変換するメソッドです。
	private string UTF8ByteArrayToString(byte[] characters)
	{
		
		UTF8Encoding encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(characters);
		return constructedString;
	}

	// string.ToUTF8ByteArray()
	// エンコードした値を Unicode (UTF-8) に取得するメソッドです。
	private byte[] StringToUTF8ByteArray(string pXmlString)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] byteArray = encoding.GetBytes(pXmlString);
		return byteArray;
	}

	//======================================================
	// Serialize an object into an XML string
	private string SerializeObject(object pObject)
	{
		string XmlizedString = null;
		MemoryStream memoryStream = new MemoryStream();
		// The serializer is built for UserData whatever the type of pObject, so only UserData
		// instances serialize.
		XmlSerializer xs = new XmlSerializer(typeof(UserData));
		XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
		xs.Serialize(xmlTextWriter, pObject);
		// BaseStream is the memory stream passed in; ToArray copies all bytes written so far, and
		// these are decoded back into a string.
		memoryStream = (MemoryStream)xmlTextWriter.BaseStream;
		XmlizedString = UTF8ByteArrayToString(memoryStream.ToArray());
		return XmlizedString;
	}
	// Reconstruct an object from an XML string
	private object DeserializeObject(string pXmlizedString)
	{
		XmlSerializer xs = new XmlSerializer(typeof(UserData));
		MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
		XmlTextReader xmlTextReader = new XmlTextReader(memoryStream);
		// With no resolver, external entities and DTDs the text refers to are not fetched.
		xmlTextReader.XmlResolver = null;
		return xs.Deserialize(xmlTextReader);
	}

	//======================================================
	// Write XML を作成する
	private void CreateXML()
	{
		StreamWriter writer;
		FileInfo t = new FileInfo(_FileLocation + "\\" + _FileName);
		
		// An existing file is removed first, so the new file holds only the current _data.
		if (!t.Exists)
		{
			writer = t.CreateText();
		}
		else
		{
			t.Delete();
			writer = t.CreateText();
		}
		writer.Write(_data);
		writer.Close();
	}

	// Read XML fil
	private void LoadXML()
	{
		// Location and name are set here as well, so loading works without an earlier save in the
		// same run.
		_FileLocation = Application.dataPath;
		_FileName = "SaveData.xml";
		StreamReader r = File.OpenText(_FileLocation + "\\" + _FileName);
		string _info = r.ReadToEnd();
		r.Close();
		_data = _info;
	}
}

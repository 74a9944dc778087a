/*
 * Converts objects to and from XML text with XmlSerializer, and reads or writes that text to files
 * through CUtility. Deserialize and ReadXML return default(T) instead of throwing on bad input or
 * a null file read.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public class XMLSerializer
{

	public static string Serialize<T>(T obj)
	{
		MemoryStream stream = new MemoryStream();
		// The XML is written as UTF-8 bytes and decoded back to a string.
		XmlTextWriter xtWriter = new XmlTextWriter(stream, Encoding.UTF8);
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		serializer.Serialize(xtWriter, obj);
		stream = (MemoryStream)xtWriter.BaseStream;
		return UTF8ByteArrayToString(stream.ToArray());
	}

	public static T Deserialize<T>(string xml)
	{
		XmlSerializer deserializer = new XmlSerializer(typeof(T));
		MemoryStream inputStream = new MemoryStream(StringToUTF8ByteArray(xml));
		
		T _object = default(T);
		try
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			// DTDs are refused and no external resolver is used while parsing.
			settings.ProhibitDtd = true;
			settings.XmlResolver = null;
			XmlReader reader = XmlReader.Create(inputStream, settings);
			_object = (T)deserializer.Deserialize(reader);
		}
		catch(Exception)
		{
			// nothing serialize
		}
		// Any parse or type failure leaves default(T), which is null for reference types.
		return _object;
	}
	
	public static string UTF8ByteArrayToString(byte[] characters) {
		UTF8Encoding encoding = new UTF8Encoding();
		string result = encoding.GetString(characters);
		return result;
	}
	
	public static byte[] StringToUTF8ByteArray(string pXmlString) {
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] result = encoding.GetBytes(pXmlString);
		return result;
	}

	public static void WriteXML<T>(string file, T obj)
	{
		string serializingObj = Serialize<T>(obj);
		CUtility.WriteFile(file, serializingObj);
	}

	public static T ReadXML<T>(string file)
	{
		T obj = default(T);
		string serializedObj = CUtility.ReadFile(file);
		// A null read from CUtility.ReadFile yields default(T).
		if( serializedObj != null ) {
			obj = Deserialize<T>(serializedObj);
		}
		return obj;
	}
}

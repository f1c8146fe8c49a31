/*
 * Decrypts a file with Crypt.Decrypt, loads it as XML, then answers XPath queries for a node's
 * text or attribute; loadXml must run before either query.
 */
using System;
using System.IO;
using System.Xml;

public class XMLParse
{
	private XmlDocument xmlDocument;

	public virtual void loadXml(string path)
	{
		this.xmlDocument = new XmlDocument();
		// With no resolver, DTDs and external entities named in the file are not fetched.
		this.xmlDocument.XmlResolver = null;
		this.xmlDocument.LoadXml(Crypt.Decrypt(File.ReadAllText(path)));
	}

	public virtual string getAttributes(string xpath, string name)
	{
		// A missing node gives null, but a missing attribute on a found node throws.
		return this.xmlDocument.SelectSingleNode(xpath)?.Attributes[name].Value;
	}

	public virtual string getValue(string xpath)
	{
		return this.xmlDocument.SelectSingleNode(xpath)?.InnerText;
	}
}

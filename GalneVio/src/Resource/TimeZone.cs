/*
 * Reads the embedded TimeZone.xml resource, either whole as a DataSet or to find one zone's
 * integer Adjustment by ID. Each call reloads the resource from the assembly.
 */
using System;
using System.Data;
using System.Xml;
using System.Reflection;

namespace GalneVio.Resource
{
	public static class TimeZone
	{
		public static DataSet DataSource
		{
			get
			{

				Assembly assembly = Assembly.GetExecutingAssembly();
				DataSet dataSet = new DataSet();
				dataSet.ReadXml(assembly.GetManifestResourceStream("GalneVio.Resource.XML.TimeZone.xml"));
				return dataSet;
			}
		}

		public static int Adjustment(Int32 timeZoneID)
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(assembly.GetManifestResourceStream("GalneVio.Resource.XML.TimeZone.xml"));

			String xpath = "/TimeZones/TimeZone[@ID='" + timeZoneID.ToString() + "']";
			XmlNode timeZoneNode = xmlDocument.SelectSingleNode(xpath);
			// Throws a plain Exception when no TimeZone element has that ID or when the element
			// lacks an Adjustment attribute.
			if (timeZoneNode == null || timeZoneNode.Attributes["Adjustment"] == null)
				throw new Exception("Cannot find TimeZone " + timeZoneID.ToString());

			return Convert.ToInt32(timeZoneNode.Attributes["Adjustment"].Value);
		}
	}
}

/*
 * Empty type that serializes as a root element named Settings.
 */
using System.Xml.Serialization;
[XmlRoot("Settings")]
public class MDTDefaultSettingsModel
{
	
}

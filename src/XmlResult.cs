using System.Web.Mvc;
using System.Xml.Serialization;

/// <summary>
/// Forces serialization of object as XML, returning an XML file for download.
/// </summary>
public class XmlResult : ActionResult
{
	private object m_objectToSerialize;
	/// <summary>
	/// Initialises a new instance of the XmlResult class.
	/// </summary>
	/// <param name="objectToSerialize">Object to be serialized to XML.</param>
	public XmlResult(object objectToSerialize)
	{
		m_objectToSerialize = objectToSerialize;
	}
	/// <summary>
	/// Gets the object to be serialized.
	/// </summary>
	public object ObjectToSerialize
	{
		get { return m_objectToSerialize; }
	}

	/// <summary>
	/// Serialises the object that was passed into the constructor to XML and writes the corresponding XML to the result stream.
	/// </summary>
	/// <param name="context">The controller context for the current request.</param>
	public override void ExecuteResult(ControllerContext context)
	{
		// A null object writes nothing, leaving the response empty with its default content type.
		if (m_objectToSerialize != null) {
			// Clear drops anything already buffered so the output holds only the XML.
			context.HttpContext.Response.Clear();
			// The serializer is built from the runtime type, so the type needs a public
			// parameterless constructor and public members.
			var xs = new XmlSerializer(m_objectToSerialize.GetType());
			context.HttpContext.Response.ContentType = "text/xml";
			xs.Serialize(context.HttpContext.Response.Output, m_objectToSerialize);
		}
	}
}

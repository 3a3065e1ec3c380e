/*
 * Relays a deployment monitoring event to another monitoring service and returns an event ID.
 * PostEvent sends every bound property as a URL-encoded GET query to the MDTMonitoringURL app
 * setting and takes the reply's root element text as uniqueID, or a new GUID if that is empty. It
 * then collects unmatched query keys, logs the event and returns uniqueID through XmlResult.
 */
using NLog;
using System;
using System.Net;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;
using System.Diagnostics;
using Microsoft.VisualBasic;

namespace MDT_MonitoringService_MVCDemo
{
public class MDTMonitorEventController : Controller
{
	private Logger logger;
	Dictionary<string, string> _DefaultProperties = new Dictionary<string, string>();
	Dictionary<string, string> _CustomProperties = new Dictionary<string, string>();
    public MDTMonitorEventController()
	{
		logger = LogManager.GetCurrentClassLogger();
	}


    #region "Public Action methods"

    public ActionResult PostEvent(MDTDefaultMonitoringModel DefaultProps)
	{
		// Without a computer name nothing is forwarded or logged, and the posted uniqueID, which
		// may be null, is echoed back.
		if (!string.IsNullOrEmpty(DefaultProps.computerName)) {
			try {
				string tmpArgs = string.Empty;
				foreach (System.ComponentModel.PropertyDescriptor PropertyDescriptor in System.ComponentModel.TypeDescriptor.GetProperties(DefaultProps)) {
					_DefaultProperties.Add(PropertyDescriptor.Name, Convert.ToString(PropertyDescriptor.GetValue(DefaultProps)));
					// Each value passes through Convert.ToString and then UrlEncode, so
					// computerName "PC 01" adds "&computerName=PC+01" and a null currentStep adds
					// "&currentStep=".
					tmpArgs += string.Format("&{0}={1}", PropertyDescriptor.Name, System.Web.HttpUtility.UrlEncode(_DefaultProperties[PropertyDescriptor.Name]));
				} // PropertyDescriptor
				tmpArgs = Strings.Mid(tmpArgs, 1);
				string monitoringAPIUrl = WebConfigurationManager.AppSettings["MDTMonitoringURL"] + "/MDTMonitorEvent/PostEvent?";
				string fullURL = monitoringAPIUrl + tmpArgs;
				Uri postURL = new Uri(fullURL);
				string tmpEventID;
				using (WebClient webResponse = new WebClient()) {
					System.IO.Stream dataStream = webResponse.OpenRead(postURL);
					using (StreamReader sr = new StreamReader(dataStream)) {
						tmpEventID = sr.ReadToEnd();
					}
				}
				XmlDocument retVal = new XmlDocument();
				// With no resolver, loading the reply fetches no external DTDs or entities.
				retVal.XmlResolver = null;
				retVal.LoadXml(tmpEventID);
				// Only the root element of the reply is read, past any XML declaration; a reply with no
				// root element leaves uniqueID as posted.
				if (retVal.DocumentElement != null) DefaultProps.uniqueID = retVal.DocumentElement.InnerText;
			} catch (Exception ex) {
				// Any failure in the request, the read or the parse leaves uniqueID unchanged, so
				// the GUID fallback below still applies.
				Trace.WriteLine("Exception: " + ex.Message);
			}

			// if there is no eventID available, we'll create one!
			if (string.IsNullOrEmpty(DefaultProps.uniqueID)) {
				DefaultProps.uniqueID = Guid.NewGuid().ToString();
			}

			// let's also add the parameter here which mdtwebservice doesn't support yet... ;-)
			foreach (string Key in Request.QueryString.Keys) {
				// A query value without a name has a null key; the match is case-sensitive, so
				// ComputerName counts as a custom property.
				if (Key != null && !_DefaultProperties.ContainsKey(Key)) {
					_CustomProperties.Add(Key, Request.QueryString[Key]);
				}
			}
			logger.Info("{0} - {1} ({2}/{3}) - {4} ({5}) - {6}", DefaultProps.computerName, DefaultProps.stepName, DefaultProps.currentStep, DefaultProps.totalSteps, DefaultProps.message, DefaultProps.messageId, DefaultProps.uniqueID);
		}
		// A string serializes under a root element named string; a null uniqueID makes XmlResult
		// write nothing.
		return new XmlResult(DefaultProps.uniqueID);

	}

	public ActionResult GetSettings(string uniqueID)
	{
		// The uniqueID argument is not used; every call returns the same fixed result.
		GetSettingsResultModel retVal = new GetSettingsResultModel
		{
			MonitorResult = "HelloWorld"
		};
		return new XmlResult(retVal);
	}

    public ActionResult Index()
    {
        return new ContentResult();
    }
    #endregion

}
}

// Stand-in for the MDT monitoring web service, which can't be had here. The site forwards each step to
// GET <MDTMonitoringURL>/MDTMonitorEvent/PostEvent?... and reads the root element of the XML reply as the event's
// unique ID: this answers the posted uniqueID, else the computer's own ID, counted up from 1 by computerName, in an
// XML document that begins with an XML declaration, as XmlSerializer output does.
// Each query it receives is written to its output. Its one argument is the URL to listen at.
using System;
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;

public class MDTMonitoringService
{
	public static void Main(string[] args)
	{
		Dictionary<string, string> ids = new Dictionary<string, string>();
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(args[0] + "/MDTMonitorEvent/PostEvent/");
		listener.Start();
		while (true) {
			HttpListenerContext context = listener.GetContext();
			Console.WriteLine(context.Request.Url.Query);
			string uniqueID = context.Request.QueryString["uniqueID"];
			string computerName = context.Request.QueryString["computerName"];
			if (string.IsNullOrEmpty(uniqueID) && !ids.TryGetValue(computerName, out uniqueID)) {
				uniqueID = (ids.Count + 1).ToString();
				ids.Add(computerName, uniqueID);
			}
			byte[] reply = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><EventID>" + SecurityElement.Escape(uniqueID) + "</EventID>");
			context.Response.ContentType = "text/xml";
			context.Response.OutputStream.Write(reply, 0, reply.Length);
			context.Response.Close();
		}
	}
}

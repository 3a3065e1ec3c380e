/// <summary>
/// Carries one monitoring event: mostly string fields plus two nullable step counters. PostEvent
/// fills it from the request through MVC model binding and reads each public property through
/// TypeDescriptor to build the forwarded query string. It overwrites uniqueID with the remote reply
/// or a new GUID.
/// </summary>
public class MDTDefaultMonitoringModel
{
	private string _uniqueID;
	public string uniqueID
	{
		get { return _uniqueID; }
		set { _uniqueID = value; }
	}
	private string _computerName;
	public string computerName
	{
		get { return _computerName; }
		set { _computerName = value; }
	}
	private string _messageId;
	public string messageId
	{
		get { return _messageId; }
		set { _messageId = value; }
	}
	private string _severity;
	public string severity
	{
		get { return _severity; }
		set { _severity = value; }
	}
	private string _stepName;
	public string stepName
	{
		get { return _stepName; }
		set { _stepName = value; }
	}
	/// <summary>
	/// Nullable, so a missing or unparsable step value binds as null, which PostEvent forwards as
	/// an empty value.
	/// </summary>
	private short? _currentStep;
	public short? currentStep
	{
		get { return _currentStep; }
		set { _currentStep = value; }
	}
	private short? _totalSteps;
	public short? totalSteps
	{
		get { return _totalSteps; }
		set { _totalSteps = value; }
	}
	private string _id;
	public string id
	{
		get { return _id; }
		set { _id = value; }
	}
	private string _message;
	public string message
	{
		get { return _message; }
		set { _message = value; }
	}
	private string _dartIP;
	public string dartIP
	{
		get { return _dartIP; }
		set { _dartIP = value; }
	}
	private string _dartPort;
	public string dartPort
	{
		get { return _dartPort; }
		set { _dartPort = value; }
	}
	private string _dartTicket;
	public string dartTicket
	{
		get { return _dartTicket; }
		set { _dartTicket = value; }
	}
	private string _vmHost;
	public string vmHost
	{
		get { return _vmHost; }
		set { _vmHost = value; }
	}
	private string _vmName;
	public string vmName
	{
		get { return _vmName; }
		set { _vmName = value; }
	}
}

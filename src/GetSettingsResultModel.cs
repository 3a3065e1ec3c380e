/// <summary>
/// Bindable and XML-serializable holder for one settings reply string.
/// </summary>
public class GetSettingsResultModel
{
	private string _MonitorResult;
	public string MonitorResult
	{
		get { return _MonitorResult; }
		set { _MonitorResult = value; }
	}
}

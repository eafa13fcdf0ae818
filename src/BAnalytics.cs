using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Writes analytics events to the log.
/// </summary>
public static class BAnalytics
{
	/// <summary>
	/// One line: the event's name, then each parameter as key=value. Parameters may be null.
	/// </summary>
	public static void LogEvent(string name, Dictionary<string,string> parameters, bool flag)
	{
		string line = "Analytics: " + name;
		if(parameters != null)
		{
			foreach(KeyValuePair<string,string> p in parameters)
				line += " " + p.Key + "=" + p.Value;
		}
		Debug.Log(line);
	}

	public static Dictionary<string,string> GetExtendedParameters()
	{
		Dictionary<string,string> parameters = new Dictionary<string, string>();
		parameters.Add("os",SystemInfo.operatingSystem);
		parameters.Add("device_model",SystemInfo.deviceModel);
		parameters.Add("memory",SystemInfo.systemMemorySize.ToString());
		return parameters;
	}
}

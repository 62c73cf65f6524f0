// Stand-in for the Google Analytics plugin's GoogleAnalyticsV4 component: nothing is sent; each
// call prints one line with the values it would send.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
	public static GoogleAnalyticsV4 instance;

	void Awake()
	{
		instance = this;
	}

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("GoogleAnalyticsV4 event: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}

	public void LogException(string exceptionDescription, bool isFatal)
	{
		Debug.Log("GoogleAnalyticsV4 exception: " + exceptionDescription + " / fatal " + isFatal);
	}

	public void LogScreen(string title)
	{
		Debug.Log("GoogleAnalyticsV4 screen: " + title);
	}

	public void LogSocial(string socialNetwork, string socialAction, string socialTarget)
	{
		Debug.Log("GoogleAnalyticsV4 social: " + socialNetwork + " / " + socialAction + " / " + socialTarget);
	}

	public void StartSession()
	{
		Debug.Log("GoogleAnalyticsV4 session start");
	}

	public void StopSession()
	{
		Debug.Log("GoogleAnalyticsV4 session stop");
	}
}

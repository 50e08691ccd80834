using UnityEngine;

/// <summary>
/// Must be added to a GameObject; Unity creates MonoBehaviours, never via new.
/// </summary>
public class GoogleAnalyticsTracker : MonoBehaviour
{
    public GM _GM;

	// Use this for initialization	
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// No analytics service is reachable from here, so the event is logged.
	/// </summary>
	public void LogEvent(string category, string action, string label, long value)
	{
		Debug.Log("Analytics: " + category + "/" + action + "/" + label + " = " + value);
	}
}

// Stand-in for Google Analytics: a screen hit is logged, nothing is sent.
public class GoogleAnalytics {
	public static readonly GoogleAnalytics Client = new();

	public void SendScreenHit(string name) => UnityEngine.Debug.Log("Screen hit: " + name);
}

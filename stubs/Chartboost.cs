// Stand-in for the Chartboost ad service: caching and showing an interstitial are logged lines, with no ads behind them.
public static class Chartboost
{
	internal static readonly HashSet<string> cached = new();
	public static void CacheInterstitial(string location)
	{
		if (cached.Add(location))
			UnityEngine.Engine.Note("Chartboost cache " + location);
	}
	public static void ShowInterstitial(string location)
	{
		cached.Remove(location);
		UnityEngine.Engine.Note("Chartboost show " + location);
	}
}

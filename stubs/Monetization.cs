// Stand-in for Unity Ads (UnityEngine.Monetization): no real ads. Every placement is ready once
// Initialize ran; showing one prints a line and ends as Finished.
using System;

namespace UnityEngine.Monetization
{
	public static class Monetization
	{
		public static bool isInitialized;

		public static void Initialize (string gameId, bool testMode)
		{
			isInitialized = true;
			Console.WriteLine ("Unity Ads initialized");
		}

		public static bool IsReady (string placementId)
		{
			return isInitialized;
		}

		public static PlacementContent GetPlacementContent (string placementId)
		{
			return new ShowAdPlacementContent { placementId = placementId };
		}
	}

	public class PlacementContent
	{
		public string placementId;
	}

	public class ShowAdPlacementContent : PlacementContent
	{
		public void Show (ShowAdCallbacks options = null)
		{
			Console.WriteLine ("Unity Ads " + placementId + " shown");
			options?.finishCallback?.Invoke (ShowResult.Finished);
		}
	}

	public class ShowAdCallbacks
	{
		public ShowAdFinishCallback finishCallback;
	}

	public delegate void ShowAdFinishCallback (ShowResult result);

	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}
}

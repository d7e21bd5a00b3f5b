// Stand-in for the Heyzap ads SDK: no real ads. Start starts it; a fetch makes that kind of ad
// available until it is shown, and each ad shown prints one line. Banners remember where they show.
using System;
using System.Collections.Generic;

namespace Heyzap
{
	public static class HeyzapAds
	{
		internal static bool started;
		public static Dictionary<string, string> gdprConsentData;
		public static bool testSuiteShown;

		public static void Start (string publisherId, int options)
		{
			started = true;
			Console.WriteLine ("Heyzap started");
		}

		public static void SetGdprConsentData (Dictionary<string, string> consentData)
		{
			gdprConsentData = consentData;
		}

		public static void ShowMediationTestSuite ()
		{
			testSuiteShown = true;
		}
	}

	/// <summary>
	/// One kind of full-screen ad, T naming it.
	/// </summary>
	public class HZFullscreenAd<T>
	{
		static bool available;

		public static void Fetch ()
		{
			available = HeyzapAds.started;
		}

		public static bool IsAvailable ()
		{
			return available;
		}

		public static void Show ()
		{
			if (available) {
				available = false;
				Console.WriteLine ("Heyzap " + typeof (T).Name + " shown");
			}
		}
	}

	public class HZInterstitialAd : HZFullscreenAd<HZInterstitialAd>
	{
	}

	public class HZVideoAd : HZFullscreenAd<HZVideoAd>
	{
	}

	public class HZIncentivizedAd : HZFullscreenAd<HZIncentivizedAd>
	{
	}

	public class HZBannerShowOptions
	{
		public string Position;
	}

	public static class HZBannerAd
	{
		/// <summary>
		/// Where the banner shows, or null while it is hidden.
		/// </summary>
		public static string shownAt;

		public static void ShowWithOptions (HZBannerShowOptions options)
		{
			shownAt = options.Position;
		}

		public static void Hide ()
		{
			shownAt = null;
		}

		public static void Destroy ()
		{
			shownAt = null;
		}
	}
}

// Stand-in for the ad SDK (Heyzap). There are no ads here: an interstitial or the test suite says
// it was shown; a fetched rewarded ad is available once, and showing it reports that it was watched.
// Unless started with FLAG_DISABLE_AUTOMATIC_FETCHING, a rewarded ad is fetched at the start and
// again after each show.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public const int FLAG_DISABLE_AUTOMATIC_FETCHING = 1 << 0;

		/// <summary>A new launch: a rewarded ad is fetched at once unless automatic fetching is off.</summary>
		public static void Start(string publisherId, int options)
		{
			HZIncentivizedAd.automaticFetching = (options & FLAG_DISABLE_AUTOMATIC_FETCHING) == 0;
			HZIncentivizedAd.available = HZIncentivizedAd.automaticFetching;
			Console.WriteLine("[ads] started" + (!HZIncentivizedAd.automaticFetching ? " without automatic fetching" : string.Empty));
		}

		public static void ShowMediationTestSuite()
		{
			Console.WriteLine("[ads] mediation test suite shown");
		}
	}

	public static class HZInterstitialAd
	{
		public static void Show()
		{
			Console.WriteLine("[ads] interstitial shown");
		}
	}

	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		static AdDisplayListener listener;
		internal static bool available;
		internal static bool automaticFetching;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static bool IsAvailable()
		{
			return available;
		}

		public static void Fetch()
		{
			available = true;
		}

		public static void Show()
		{
			if (!available)
				return;
			available = automaticFetching;
			Console.WriteLine("[ads] rewarded ad watched");
			listener?.Invoke("incentivized_result_complete", "default");
		}
	}
}

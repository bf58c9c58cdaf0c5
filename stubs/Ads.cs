// Plain stand-ins for the four ad networks (Unity Ads, AdMob, Heyzap, StartApp): no network and no
// ads; each call prints one line naming the network and the call.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string gameId) { Console.WriteLine ("ad: Unity Ads initialize"); }

		/// <summary>
		/// This prints even before Initialize. The real Unity Ads shows nothing until it is
		/// initialized with an ad ready.
		/// </summary>
		public static void Show () { Console.WriteLine ("ad: Unity Ads show"); }
	}
}

namespace admob
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public static class AdPosition
	{
		public const int TOP_LEFT = 0;
	}

	public class Admob
	{
		static readonly Admob instance = new Admob ();

		public static Admob Instance () { return instance; }

		public void initAdmob (string bannerId, string interstitialId) { Console.WriteLine ("ad: AdMob init"); }

		public void loadInterstitial () { Console.WriteLine ("ad: AdMob interstitial load"); }

		public void showInterstitial () { Console.WriteLine ("ad: AdMob interstitial show"); }

		public void showBannerRelative (AdSize size, int position, int marginY) { Console.WriteLine ("ad: AdMob banner show"); }
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start (string publisherId, int options) { Console.WriteLine ("ad: Heyzap start"); }
	}

	public static class HZInterstitialAd
	{
		public static void Fetch () { Console.WriteLine ("ad: Heyzap interstitial fetch"); }

		public static void Show () { Console.WriteLine ("ad: Heyzap interstitial show"); }
	}

	public static class HZVideoAd
	{
		public static void Fetch () { Console.WriteLine ("ad: Heyzap video fetch"); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void init () { Console.WriteLine ("ad: StartApp init"); }

		public static void loadAd () { Console.WriteLine ("ad: StartApp load"); }

		public static void showAd () { Console.WriteLine ("ad: StartApp show"); }
	}
}

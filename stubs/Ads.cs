/* Stand-ins for the ad SDKs: Unity Ads, Heyzap, StartApp, AdMob and AppLovin. These are ad
   services and are not rebuilt. No network: an ad is ready only after its network's own load call,
   a show uses it up, and whatever shows prints one line. */

using System;
using System.Collections.Generic;

class AdSlot
{
	string format;
	bool ready;

	internal AdSlot(string format)
	{
		this.format = format;
	}

	internal bool Ready
	{
		get { return ready; }
	}

	internal void Load()
	{
		ready = true;
	}

	internal void Show()
	{
		if (ready)
		{
			ready = false;
			Console.WriteLine("Ad: " + format);
		}
	}
}

public static class AppLovin
{
	static AdSlot interstitial = new AdSlot("AppLovin interstitial");

	public static bool IsPreloadedInterstitialVideo()
	{
		return interstitial.Ready;
	}

	public static void ShowInterstitial()
	{
		interstitial.Show();
	}

	public static void PreloadInterstitial()
	{
		interstitial.Load();
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static AdSlot video = new AdSlot("Unity Ads video");

		/// <summary>
		/// In this stub the game id is ignored and the video is ready as soon as Initialize
		/// returns; in Unity Ads a video becomes ready only after it has loaded over the network.
		/// </summary>
		public static void Initialize(string gameId)
		{
			video.Load();
		}

		public static bool IsReady()
		{
			return video.Ready;
		}

		public static void Show()
		{
			video.Show();
		}
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void start(string publisherId, int options)
		{
		}
	}

	public static class HZVideoAd
	{
		static AdSlot video = new AdSlot("Heyzap video");

		public static void fetch()
		{
			video.Load();
		}

		public static bool isAvailable()
		{
			return video.Ready;
		}

		public static void show()
		{
			video.Show();
		}
	}

	public static class HZInterstitialAd
	{
		static AdSlot interstitial = new AdSlot("Heyzap interstitial");

		public static void fetch()
		{
			interstitial.Load();
		}

		public static bool isAvailable()
		{
			return interstitial.Ready;
		}

		public static void show()
		{
			interstitial.Show();
		}
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		static AdSlot interstitial = new AdSlot("StartApp interstitial");

		public static void init()
		{
		}

		public static void loadAd()
		{
			interstitial.Load();
		}

		public static void showAd()
		{
			interstitial.Show();
		}
	}
}

namespace admob
{
	public enum AdPosition
	{
		TOP_LEFT,
		TOP_CENTER,
		BOTTOM_CENTER
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("Banner");
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
		string name;

		public AdSize(int width, int height)
		{
			name = width + "x" + height;
		}

		AdSize(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class Admob
	{
		static Admob instance = new Admob();
		AdSlot interstitial = new AdSlot("AdMob interstitial");

		/// <summary>
		/// The banners shown, by name: size and position.
		/// </summary>
		public Dictionary<string, string> banners = new Dictionary<string, string>();

		public static Admob Instance()
		{
			return instance;
		}

		public void initAdmob(string bannerId, string interstitialId)
		{
		}

		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string name)
		{
			banners[name] = size + " " + position;
			Console.WriteLine("Ad: AdMob banner " + name + " " + banners[name]);
		}

		public void removeBanner(string name)
		{
			banners.Remove(name);
		}

		public void removeNativeBanner(string name)
		{
			banners.Remove(name);
		}

		public void loadInterstitial()
		{
			interstitial.Load();
		}

		public bool isInterstitialReady()
		{
			return interstitial.Ready;
		}

		public void showInterstitial()
		{
			interstitial.Show();
		}
	}
}

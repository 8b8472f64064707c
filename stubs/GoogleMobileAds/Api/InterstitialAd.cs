// Stand-in for the ad SDK's InterstitialAd (not the SDK's code): its network fills every request,
// but, as the SDK loads asynchronously, the ad is loaded only once Time.time has moved on since LoadAd.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class InterstitialAd
	{
		float? requestedAt;
		bool destroyed;

		public InterstitialAd(string adUnitId)
		{
		}

		public void LoadAd(AdRequest request)
		{
			requestedAt = Time.time;
		}

		public bool IsLoaded()
		{
			return !destroyed && requestedAt < Time.time;
		}

		public void Show()
		{
			if (IsLoaded())
			{
				Debug.Log("Interstitial shown");
				requestedAt = null;
			}
		}

		public void Destroy()
		{
			destroyed = true;
		}
	}
}

// Stand-in for the ad SDK's BannerView (not the SDK's code): its network fills every request and
// the banner is only written to the log.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class BannerView
	{
		AdSize size;
		AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			size = adSize;
			this.position = position;
		}

		public void LoadAd(AdRequest request)
		{
			Debug.Log("Banner " + size + " shows at " + position);
		}

		public void Destroy()
		{
			Debug.Log("Banner " + size + " removed");
		}
	}
}

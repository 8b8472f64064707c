/*
 * Shows a loading menu at start while a top banner and a full-screen interstitial are requested.
 * While on is set, Update polls the interstitial; once it has loaded, it is shown and the loading
 * menu gives way to the main menu. A 12-second countdown also swaps the menus if the ad has not
 * loaded and neither the graphics nor the level menu is open.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
	public MonoPInvokeCallbackAttribute(System.Type type) {}
}

public class AddMobTest : MonoBehaviour
{
	private BannerView bannerView;
	private InterstitialAd interstitial;
	/// <summary>
	/// Only the ad being shown clears this, so an ad that loads after the timeout swap is still
	/// shown.
	/// </summary>
	private bool on;
	public GameObject menu;
	public GameObject loadmenu;
	public GameObject ChangeLevelMenu;
	public GameObject GraphicMenu;
	private float Timer = 12;
	void Start()
	{

		RequestBanner ();
		RequestInterstitial ();
		on = true;
		menu.SetActive (false);
		loadmenu.SetActive (true);
	}
	void Update()
	{
		Timer -= Time.deltaTime;
				if (on) {
						if (interstitial.IsLoaded ()) {
								interstitial.Show ();
								loadmenu.SetActive (false);
				menu.SetActive (true);
								on = false;
						}

				}

						if (on && !GraphicMenu.activeSelf && !ChangeLevelMenu.activeSelf && Timer <= 0) {
								if (!interstitial.IsLoaded ()) {
						loadmenu.SetActive (false);
						menu.SetActive (true);
						}
								Timer = 12;
						}
	}

	/// <summary>
	/// Start must run first, because both ad objects are created there.
	/// </summary>
	public void DestroyBanner()
	{
		bannerView.Destroy ();
		interstitial.Destroy ();
	}
	private void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the banner with the request.
		bannerView.LoadAd(request);
	}
	private void RequestInterstitial()
	{
		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
		
		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}

	
}

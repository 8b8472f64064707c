namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        // Called when an ad is successfully received.
        void FireAdLoaded();

        // Called when Ad Request failed
        void FireAdFailedToLoad(string message);

        // Called when the ad is opened.

        void FireAdOpened();

        // Called when the ad is closing.
        void FireAdClosing();

        // Called when the user returned from the app after an ad has Opened.
        void FireAdClosed();

        // Called when an ad leaves the application (e.g. to go to the browser).
        void FireAdLeftApplication();
    }
}

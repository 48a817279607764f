namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    /// <summary>
    /// This interface defines an Interstitial Ad client which can create, load, and show a full-screen
    /// ad. This interface should be implemented by platforms that support Interstitial ads.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        /// <summary>
        /// LoadAd returns nothing, so IsLoaded is how callers learn an ad is ready before
        /// ShowInterstitial.
        /// </summary>
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}

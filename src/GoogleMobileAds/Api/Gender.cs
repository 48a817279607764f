namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a user's gender when using an <see cref="AdRequest"/> with an 
    /// <see cref="InterstitialAd"/> or <see cref="BannerView"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicates an unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Indicates a male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Indicates a female gender.
        /// </summary>
        Female,
    }
}

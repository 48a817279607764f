namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of a banner ad.
    /// </summary>
    public enum AdPosition
    {
        Top=0,
        Bottom=1,
        /// <summary>
        /// Members after Bottom continue from 1: TopLeft is 2 and BottomRight is 5.
        /// </summary>
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}

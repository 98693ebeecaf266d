namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The position of a BannerView.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top is first, so it is this enum's default value.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}

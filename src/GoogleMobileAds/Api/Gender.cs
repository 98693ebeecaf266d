namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The reported gender of the test user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is first, so it is this enum's default value.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Values representing a user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Explicit numbers stay fixed if members are reordered; Unknown is the zero default.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}

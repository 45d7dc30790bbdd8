namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Defines where a banner view appears on the screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Positioned at the bottom of the screen.
        /// </summary>
        Bottom
    }
}

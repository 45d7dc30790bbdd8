namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender of an end-user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female
    }
}

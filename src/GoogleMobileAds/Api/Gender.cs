namespace GoogleMobileAds.Api {
    /// <summary>
    /// Represents a user's gender.
    /// </summary>
    public enum Gender {
        /// <summary>
        /// Unknown is declared first, so it is the default value, 0.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}

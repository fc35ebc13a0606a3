namespace GoogleMobileAds.Api {
    /// <summary>
    /// Represents the position on the screen where a banner ad is shown.
    /// </summary>
    public enum AdPosition {
        /// <summary>
        /// Implicit values 0 to 5 follow declaration order, so reordering renumbers them.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}

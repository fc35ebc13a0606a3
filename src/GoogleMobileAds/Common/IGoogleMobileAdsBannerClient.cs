using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
    /// <summary>
    /// Internal, so only this assembly can implement or call it. The other calls act on the view
    /// that CreateBannerView made.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient {
        /// <summary>
        /// Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID.</param>
        /// <param name="adSize">The size of the banner.</param>
        /// <param name="position">The position of the banner at the top or
        /// bottom of the screen.</param>
        void CreateBannerView(string adUnitId, AdSize adSize,
                              AdPosition position);

        /// <summary>
        /// Loads an ad on the banner view.
        /// </summary>
        /// <param name="request">The ad request with which to load the banner.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the banner view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the banner view from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the native ad types that an ad loader supports.
    /// </summary>
    public enum NativeAdType {
        /// <summary>
        /// A native ad based on a custom template.
        /// </summary>
        CustomTemplate
    };
}

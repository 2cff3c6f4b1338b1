/*
 * Names the native ad formats a loader can request. Only a custom template format is defined.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}

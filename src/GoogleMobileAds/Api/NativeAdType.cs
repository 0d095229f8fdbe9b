/*
 * Enum with one member, CustomTemplate, whose value is 0.
 */
#region using


#endregion

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate
    }
}

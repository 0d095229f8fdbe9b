/*
 * Gender enum for the ads API; Unknown is 0, the default.
 */
#region


#endregion

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}

namespace GameAnalyticsSDK
{
	/// <summary>
	/// Defines which platform the user used to signup（iOS/Facebook/Google/Twitter etc.） 
	/// </summary>
    public enum GAPlatformSignUp
    {
        /// <summary>
        /// Unlike GAPlatform, numbering starts at 0: iOS is 0 and Android is 1.
        /// </summary>
        iOS = 0,
        Android = 1
    }
}

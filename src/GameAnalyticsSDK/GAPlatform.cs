namespace GameAnalyticsSDK
{
	/// <summary>
	/// Defines which platform the player is playing on
	/// </summary>
    public enum GAPlatform
    {
        /// <summary>
        /// None is 0, so an unset value reads as no platform.
        /// </summary>
        None = 0,
        iOS = 1,
        Android = 2
    }
}

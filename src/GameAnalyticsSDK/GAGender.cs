namespace GameAnalyticsSDK
{
	/// <summary>
	/// Defines gender of the player 
	/// </summary>
    public enum GAGender
    {
        /// <summary>
        /// Starts at 1; the default value 0 is not a defined member.
        /// </summary>
        Male = 1,
        Female = 2
    }
}

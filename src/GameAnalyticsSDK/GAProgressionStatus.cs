namespace GameAnalyticsSDK
{
	/// <summary>
	/// Defines progression status
	/// </summary>
    public enum GAProgressionStatus
    {
        /// <summary>
        /// Values 1 to 3; the default value 0 is not a defined member.
        /// </summary>
        Start = 1,
        Complete = 2,
        Fail = 3
    }
}

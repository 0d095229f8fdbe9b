namespace GameAnalyticsSDK
{
	/// <summary>
	/// Defines the error severity that is being logged to GameAnalytics
	/// </summary>
    public enum GAErrorSeverity
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        Debug = 1,
        Info = 2,
        Warning = 3,
        Error = 4,
        Critical = 5
    }
}

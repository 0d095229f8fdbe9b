namespace GameAnalyticsSDK
{
	/// <summary>
	/// Defines if you are adding or subtracting from the resource balance.
	/// </summary>
    public enum GAResourceFlowType
    {
        /// <summary>
        /// Source adds to a balance and Sink subtracts from it; numbering starts at 1.
        /// </summary>
        Source = 1,
        Sink = 2
    }
}

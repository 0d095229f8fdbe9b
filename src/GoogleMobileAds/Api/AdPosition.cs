#region using


#endregion

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Used to position ad in screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Six screen anchor positions; values 0 to 5 in declaration order.
        /// </summary>
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}

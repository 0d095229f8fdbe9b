/*
 * GPIds holds the Google Play leaderboard id as a compile-time constant, and GunTypes lists the
 * gun layouts by enum value.
 */
using UnityEngine;

#region GPIds
/// <summary>
/// Gpi ds.
/// </summary>
public static class GPIds
{
    #region Achievements

    #endregion

    #region Leaderboards

    /// <summary>
    /// The leaderboard_high_score.
    /// </summary>
    public const string leaderboard_high_score = "YOUR_LEADERBOARD_ID";

    #endregion

    #region Events


    #endregion

}
#endregion

#region GunTypes

/// <summary>
/// Gun types.
/// </summary>
public enum GunTypes
{
    defaultGun,
    largeFrontGun,
    twoTileGun,
    cifteGr1,
    longThinGun,
    tripleOneSide,
    tripleEqualAngle,
    tripleTwoOne,
    fourTwoTwo,
    fourthreeOne,
    fourTileGun,
    five2same3equal,
    five3same2same,
    /// <summary>
    /// Explicit values break declaration order here: five4fun1 is 13 though it is declared after
    /// 14, and six4same2same then follows as 16.
    /// </summary>
    five3fan2fan = 14,
    five4fun1 = 13,
    sixThreeEqual = 15,
    six4same2same,
    /// <summary>
    /// Because six5fan1 is 1000, six4fan2fan is set back to 17 and the members after it run 18 to
    /// 31 with no repeats.
    /// </summary>
    six5fan1=1000,
    six4fan2fan = 17,
    tripleFanTwoOne,
    tripleLargeForward,
    tripleForwardThreeShot,
    fourFanTwoTwo,
    fourLargeForward,
    fourForwardThreeOne,
    fiveFanThreeTwo,
    fiveLargeEqualAngle,
    fiveForwardFourOne,
    sixFanThreeThree,
    sixFanFiveOne,
    sixLargeEqualAngle,
    sixForwardThreeThree,
    sixForwardFiveOne,
}
#endregion

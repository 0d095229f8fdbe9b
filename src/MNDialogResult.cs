using UnityEngine;

/// <summary>
/// Dialog result.
/// </summary>
public enum MNDialogResult
{
    /// <summary>
    /// Dialog outcomes; values 0 to 5 in declaration order.
    /// </summary>
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED,
    CLOSED
}

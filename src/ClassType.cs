/*
 * Enum of four shot kinds; defult is 0, the default value.
 */
using UnityEngine;

#region ClassType
public enum ClassType
{
    defult,
    largeShot,
    fanShot,
    forwardShot
}
#endregion

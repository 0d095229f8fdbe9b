using UnityEngine;

/// <summary>
/// Static enemy shapes.
/// </summary>
public enum StaticEnemyTypes
{
    /// <summary>
    /// Its order differs from StaticEnemyType, where Hexagon comes before Pentagon.
    /// </summary>
    triangle,
    square,
    pentagon,
    hexagon
}

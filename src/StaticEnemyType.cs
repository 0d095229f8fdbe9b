/// <summary>
/// Static enemy types.
/// </summary>
public enum StaticEnemyType
{
    /// <summary>
    /// Eight kinds, values 0 to 7; Bullet2 to Bullet4 come after the shapes.
    /// </summary>
    Bullet,
    Triangle,
    Square,
    Hexagon,
    Pentagon,
    Bullet2,
    Bullet3,
    Bullet4
}

using UnityEngine;

/// <summary>
/// One shape or one bullet in PoolManager's 50x50 grid. A shape drifts along moveVector and a push
/// from a tank or a neighbour fades back to that drift; a bullet flies along moveVector until its
/// lifetime runs out.
/// </summary>
public class StaticEnemy
{
    /// <summary>
    /// Units per second for a moveVector of length 1, the drift every shape starts with.
    /// </summary>
    const float ShapeSpeed = 0.25f;
    const float PushDecay = 0.95f;
    /// <summary>
    /// PoolManager indexes map[(int)y * 50 + (int)x] after UpdateShapes without a clamp, so a
    /// shape must stay below 50 on both axes.
    /// </summary>
    const float MaxPosition = 49.99f;

    public float x, y, scale, health, damage, bulletLifeTime, bulletSpawnTime;
    public Vector2 moveVector;
    public StaticEnemyType type;
    public bool isBullet;
    public Player player;
    public int ownerID;

    public StaticEnemy()
    {
    }

    public StaticEnemy(Player _player)
    {
        isBullet = true;
        player = _player;
    }

    public void TakeDamage(float damageToMe)
    {
        health -= damageToMe;
    }

    public void UpdateBullet()
    {
        x += moveVector.x * Time.deltaTime;
        y += moveVector.y * Time.deltaTime;
        bulletLifeTime -= Time.deltaTime;
    }

    public void UpdateShapes()
    {
        x += moveVector.x * ShapeSpeed * Time.deltaTime;
        y += moveVector.y * ShapeSpeed * Time.deltaTime;

        // A push fades until only the drift of length 1 is left.
        if (moveVector.sqrMagnitude > 1f)
        {
            moveVector *= Mathf.Max(PushDecay, 1f / moveVector.magnitude);
        }

        KeepInside(ref x, ref moveVector.x);
        KeepInside(ref y, ref moveVector.y);
    }

    /// <summary>
    /// A wall turns the drift back into the arena.
    /// </summary>
    static void KeepInside(ref float position, ref float speed)
    {
        if (position < 0f)
        {
            position = 0f;
            speed = Mathf.Abs(speed);
        }
        else if (position > MaxPosition)
        {
            position = MaxPosition;
            speed = -Mathf.Abs(speed);
        }
    }
}

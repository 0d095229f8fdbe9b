using System;

/// <summary>
/// Data holder in to store high scores.
/// Compares to itself ina descending manner.
/// </summary>
public class PlayerLeader : IComparable<PlayerLeader>
{
    public string name;
    public int score;
    public bool isPlayer;

    public PlayerLeader()
    {
        this.name = string.Empty;
        this.score = 0;
        this.isPlayer = false;
    }

    //Reverse compare - to sort in descending order
    public int CompareTo(PlayerLeader other)
    {
        // Arguments are swapped, so a score of 500 sorts before 200. A null other throws.
        return other.score.CompareTo(this.score);
    }
}

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game leaderboard: every frame the tanks are ranked by score into the rows, and the
/// player's row is marked.
/// </summary>
public class LeaderboardPanel : MonoBehaviour
{
    public Text[] rows;
    List<PlayerLeader> leaders = new List<PlayerLeader>();

    public void MyUpdate()
    {
        leaders.Clear();
        foreach (Player p in GameManager.instance.allPlayers)
        {
            PlayerLeader leader = new PlayerLeader();
            leader.name = p.Name;
            leader.score = p.myStats.earnedExp;
            leader.isPlayer = p.IsPlayer();
            leaders.Add(leader);
        }
        // PlayerLeader sorts itself by descending score.
        leaders.Sort();

        for (int i = 0; i < rows.Length; i++)
        {
            if (i < leaders.Count)
                rows[i].text = (leaders[i].isPlayer ? "> " : "") + (i + 1) + ". " + leaders[i].name + " " + leaders[i].score;
            else
                rows[i].text = string.Empty;
        }
    }
}

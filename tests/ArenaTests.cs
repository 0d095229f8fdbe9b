using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Starting, moving, firing, shapes, levels, upgrades, guns, AI tanks, collisions and
/// the in-game leaderboard.
/// </summary>
public class ArenaTests
{
    [Fact]
    public void PlayPutsTheNamedPlayerInTheArenaAtTheSavedStartingLevel()
    {
        using var play = new Play(() => Items.startingLevel = 3);
        play.Type("name Ada", "play");

        Assert.Equal("Ada", play.player.Name);
        Assert.Equal(3, play.player.myStats.level);
        Assert.InRange(play.player.myStats.live, play.player.myStats.maxLive + 1, play.player.myStats.maxLive + 15);
        Assert.Equal(GameManager.enemyCount + 1, play.game.allPlayers.Count);
        // 150 + 250 + 40 are the pool counts Scene.Build sets; bullets are not counted.
        Assert.Equal(150 + 250 + 40, play.Grid.Count(s => !s.isBullet));
        Assert.True(play.gui.inGameUI.gameObject.activeSelf);
    }

    [Fact]
    public void EveryTankOnScreenShowsItsNameOnTheWorldCanvas()
    {
        int enemyCount = GameManager.enemyCount;
        using var play = new Play(() => GameManager.enemyCount = 30);
        // The static is put back at once so later tests keep the default. The 31 below shows the
        // 30 had already taken hold while Play was set up.
        GameManager.enemyCount = enemyCount;
        play.Type("play");
        Vector2 p = play.player.Position;
        foreach (EnemyControl ai in play.game.allPlayers.OfType<EnemyControl>())
            ai.Position = p + new Vector2(Random.Range(-3f, 3f), Random.Range(-2f, 2f));

        play.Frames(1);
        NameScore[] shown = Object.FindObjectsOfType<NameScore>().Where(n => n.transform.position.x > -100f).ToArray();
        // That is 30 AI tanks and the player, each within 3 by 2 units of the player and so on
        // screen.
        Assert.Equal(31, shown.Length);
        Assert.All(shown, n => Assert.Same(play.game.worldCanvas, n.transform.parent));
    }

    [Fact]
    public void TheMoveStickMovesTheTankInsideTheArenaWithCameraAndParallax()
    {
        using var play = new Play();
        play.Type("play");
        // This is 4.5 from the right edge of the 50-unit arena, and Clear leaves nothing within 6
        // units to block the way.
        play.player.Position = new Vector2(45f, 25f);
        play.Clear(play.player.Position, 6f);
        Material background = play.game.parallaxes[0].GetComponent<MeshRenderer>().material;
        float starsX = play.game.parallaxes[1].transform.position.x;

        play.Type("move 0", "wait 0.5");
        Assert.InRange(play.player.Position.x, 45.1f, 49.5f);
        Assert.Equal(play.player.Position.x, play.game.myCamera.transform.position.x);
        Assert.True(background.mainTextureOffset.x > 0f);
        Assert.True(play.game.parallaxes[1].transform.position.x < starsX);

        play.Type("wait 3");
        // The tank stops 0.5 short of the edge at 50, however long the stick is held.
        Assert.Equal(49.5f, play.player.Position.x);
    }

    [Fact]
    public void HoldingTheFireStickShootsFromEveryMuzzleAtTheGunsFireRate()
    {
        using var play = new Play();
        play.Type("play");
        play.Clear(play.player.Position, 6f);
        play.player.myStats.ChanegGunType(GunTypes.twoTileGun);
        play.Type("fire 90");

        play.Frames(1);
        Vector2 p = play.player.Position;
        List<StaticEnemy> first = play.Grid.FindAll(s => s.player == play.player);
        Assert.Equal(2, first.Count);
        // Firing up (90), the two muzzles sit 0.05 to each side of the tank and 0.288 ahead.
        Assert.Contains(first, b => Mathf.Abs(b.x - (p.x - 0.05f)) < 1e-4f && Mathf.Abs(b.y - (p.y + 0.288f)) < 1e-4f);
        Assert.Contains(first, b => Mathf.Abs(b.x - (p.x + 0.05f)) < 1e-4f && b.moveVector.y > 0f);

        // 0.75 s between shots below level 25, times 0.77: shots at 0, 0.58 and 1.16 s.
        var shots = new HashSet<float> { first[0].bulletSpawnTime };
        // 1 + 80 frames span 1.35 s: past the shots at 0.58 and 1.16 s, but before a fourth at
        // 1.73 s.
        for (int i = 0; i < 80; i++)
        {
            play.Frames(1);
            foreach (StaticEnemy b in play.Grid.FindAll(s => s.player == play.player))
                shots.Add(b.bulletSpawnTime);
        }
        Assert.Equal(3, shots.Count);
    }

    [Fact]
    public void BulletsDestroyAShapeWhichGivesItsExperienceAndComesBackOutOfView()
    {
        using var play = new Play();
        play.Type("play");
        Vector2 p = play.player.Position;
        play.Clear(p, 3f);
        StaticEnemy triangle = play.Shape(StaticEnemyType.Triangle, p.x, p.y + 0.8f, Items.TriangeMaxHeath);
        play.Type("fire 90");

        for (int i = 0; i < 60 && triangle.health == Items.TriangeMaxHeath; i++)
            play.Frames(1);
        Assert.Equal(Items.TriangeMaxHeath - play.player.myStats.bulletObj.damage, triangle.health);
        // The bar sits 0.167 left of and 0.233 below its shape.
        HealthBar bar = Object.FindObjectsOfType<HealthBar>().Single(b => Vector2.Distance(b.transform.position, new Vector2(triangle.x - .167f, triangle.y - .233f)) < 1e-4f);
        Assert.Equal(triangle.health / Items.TriangeMaxHeath, bar.filling.localScale.x, 4);

        for (int i = 0; i < 120 && triangle.health < Items.TriangeMaxHeath; i++)
            play.Frames(1);
        Assert.Equal(Items.TriangeExp, play.player.myStats.earnedExp);
        Assert.Equal(Items.TriangeMaxHeath, triangle.health);
        // A destroyed shape comes back at full health and out of view.
        Assert.False(play.game.IsInCamera(new Vector2(triangle.x, triangle.y)));
    }

    [Fact]
    public void ABulletThatRunsOutOfLifeLeavesTheGrid()
    {
        using var play = new Play();
        play.Type("play");
        play.player.Position = new Vector2(25f, 10f);
        play.Clear(new Vector2(25f, 25f), 25f);
        play.Type("fire 90");
        play.Frames(1);
        play.Type("cease");
        StaticEnemy bullet = play.Grid.Single(s => s.player == play.player);
        float life = bullet.bulletLifeTime;

        // The bullet is still there 0.2 s before its life ends and gone 0.1 s after.
        play.Type("wait " + (life - 0.2f));
        Assert.Contains(bullet, play.Grid);
        play.Type("wait 0.3");
        Assert.DoesNotContain(bullet, play.Grid);
    }

    [Fact]
    public void AShapePushedTowardAnEdgeStaysInsideTheArena()
    {
        using var play = new Play();
        play.Type("play");
        play.player.Position = new Vector2(47f, 20f);
        play.Clear(new Vector2(45f, 25f), 5f);
        StaticEnemy square = play.Shape(StaticEnemyType.Square, 49.7f, 25.5f, Items.SquareMaxHeath);
        square.moveVector = new Vector2(60f, 0f);

        for (int i = 0; i < 60; i++)
        {
            play.Frames(1);
            Assert.InRange(square.x, 0f, 49.999f);
            // The grid is 50 by 50 cells, indexed y * 50 + x, and a shape must be in its own
            // cell's list every frame.
            Assert.Contains(square, PoolManager.instance.map[(int)square.y * 50 + (int)square.x]);
        }
        Assert.True(square.moveVector.x < 0f);
        // Bounced off the wall, the square heads back, and slower.
        Assert.True(square.moveVector.magnitude < 60f);
    }

    [Fact]
    public void ExperienceRaisesTheLevelTextBarAndPendingUpgrades()
    {
        using var play = new Play();
        play.Type("play");
        play.Clear(play.player.Position, 3f);
        play.Type("editorpoint", "wait 1.5");
        int level = play.player.myStats.level;
        int total = play.player.myStats.totalExp;

        // LevelToScore(level) is the total at which a level starts, so the total lies below the
        // next level's start.
        Assert.InRange(total, play.game.LevelToScore(level), play.game.LevelToScore(level + 1) - 1);
        Assert.Equal("Lvl. " + level, play.gui.playerLevelTxt.text);
        Assert.Equal("X " + (level - 1), play.gui.usableUpgradeTxt.text);
        Assert.True(play.gui.upgradePanel.gameObject.activeSelf);
        // The fill is the experience past this level's start over its span in levelLimits; for
        // example, 150 past the start of a 600 span gives 0.25.
        float fill = (float)(total - play.game.LevelToScore(level)) / play.game.levelLimits[level - 1];
        Assert.Equal(fill, play.gui.playerLevelProgressBar.fillAmount, 4);

        // Exactly the experience of a level reaches it, even several levels at once.
        play.player.myStats.ResetPlayerStats();
        play.player.EarnExp(play.game.LevelToScore(3));
        Assert.Equal(3, play.player.myStats.level);
    }

    [Fact]
    public void AnUpgradePressSpendsOnePendingUpgradeAndRaisesItsStatAndBar()
    {
        using var play = new Play();
        play.Type("play", "editorpoint");
        int level = play.player.myStats.level;
        float damage = play.player.myStats.bulletObj.damage;

        play.Type("upgrade 3");
        // Each upgrade moves bar 3 by 0.1 and damage by 0.8.
        Assert.Equal(1, play.player.myStats.upDamageCount);
        Assert.Equal(damage + 0.8f, play.player.myStats.bulletObj.damage, 4);
        Assert.Equal(0.1f, play.gui.upgradeBars[3].fillAmount, 4);
        Assert.Equal("X " + (level - 2), play.gui.usableUpgradeTxt.text);
    }

    [Fact]
    public void ReachingLevelTenOffersTheTierTwoGunsAndAPressChangesGunSpriteAndSize()
    {
        using var play = new Play();
        play.Type("play", "editorpoint");
        // One "editorpoint" reaches level 10, which opens only the tier 2 panel, gunPanels[0].
        Assert.True(play.gui.gunPanels[0].gameObject.activeSelf);
        Assert.DoesNotContain(play.gui.gunPanels.Skip(1), p => p.gameObject.activeSelf);

        // "gun 2" is GunButtons[0][1], value 2.
        play.Type("gun 2");
        Assert.Equal(GunTypes.twoTileGun, play.player.myStats.gunType);
        Assert.Same(play.game.weaponPrefabs[(int)GunTypes.twoTileGun], play.player.sprite.sprite);
        Assert.Equal(0.27f * 1.1f, play.game.playerTransform.localScale.x, 4);
        Assert.False(play.gui.gunPanels[0].gameObject.activeSelf);
    }

    [Fact]
    public void AGunPressClosesOnlyItsOwnPanel()
    {
        using var play = new Play();
        // Here "gun 1" on the tier 2 panel picks GunButtons[0][0], while the tier 3 panel stays
        // open.
        play.Type("play", "editorpoint", "editorpoint", "editorpoint", "editorpoint", "gun 1");
        Assert.Equal(GunTypes.largeFrontGun, play.player.myStats.gunType);
        Assert.True(play.gui.gunPanels[1].gameObject.activeSelf);

        play.Type("gun 1");
        // This is GunButtons[1][0], value 5.
        Assert.Equal(GunTypes.tripleOneSide, play.player.myStats.gunType);
        Assert.False(play.gui.gunPanels[1].gameObject.activeSelf);
    }

    [Fact]
    public void AnAITankInViewTargetsTheNearestTankAndFiresAndLevelsUp()
    {
        using var play = new Play();
        play.Type("play");
        EnemyControl ai = play.game.allPlayers.OfType<EnemyControl>().First();
        ai.Position = play.player.Position + new Vector2(1.5f, 0f);
        // A decision time of zero lets the AI choose a target on the next frame.
        ai.enemyDecisitionTime = 0f;

        play.Frames(1);
        Assert.Same(play.player, ai.target);
        bool fired = false;
        for (int i = 0; i < 120 && !fired; i++)
        {
            play.Frames(1);
            fired = play.Grid.Exists(s => s.player == ai);
        }
        Assert.True(fired);

        ai.myStats.ResetPlayerStats();
        // 2000 experience gives level 15 and spends all 15 upgrades at once, a tier 2 gun among
        // them.
        ai.EarnExp(2000);
        Assert.Equal(15, ai.myStats.level);
        Assert.Equal(15, ai.myStats.usedUpGradeCount);
        Assert.Same(play.game.weaponPrefabs[(int)ai.myStats.gunType], ai.sprite.sprite);
        Assert.Contains((int)ai.myStats.gunType, Scene.GunButtons[0]);

        // With no tank in view, an AI given a static target turns to face it.
        EnemyControl guard = play.game.allPlayers.OfType<EnemyControl>().Last();
        // The guard goes to the side of the arena away from the player on both axes, out of its
        // view.
        guard.Position = new Vector2(play.player.Position.x > 25f ? 5f : 45f, play.player.Position.y > 25f ? 5f : 45f);
        play.Clear(guard.Position, 4f, guard);
        guard.target = null;
        guard.MoveVector = Vector2.zero;
        guard.staticTarget = new GameObject("Base").transform;
        guard.staticTarget.position = guard.Position + new Vector2(0f, 2f);
        play.Frames(60);
        Assert.Null(guard.target);
        // A target straight above gives a ForwardAngle within 1° of 0.
        Assert.InRange(Mathf.DeltaAngle(guard.ForwardAngle, 0f), -1f, 1f);
    }

    [Fact]
    public void KillingAnAITankGivesExperienceAMessageWithItsNameAndItRespawns()
    {
        using var play = new Play();
        play.Type("play");
        Vector2 p = play.player.Position;
        EnemyControl ai = play.game.allPlayers.OfType<EnemyControl>().First();
        play.Clear(p, 3f, ai);
        string name = ai.Name;
        int level = ai.myStats.level;
        ai.Position = p + new Vector2(0f, 0.8f);
        ai.MoveVector = Vector2.zero;
        // One hit kills.
        ai.myStats.live = 1f;
        Assert.Contains("'" + name + "' at", Program.Status(play.scene));

        play.Type("fire 90");
        for (int i = 0; i < 60 && play.gui.messageTxt.text == ""; i++)
            play.Frames(1);
        Assert.Equal("You destroyed " + name, play.gui.messageTxt.text);
        // A kill is worth 75 experience per level of the victim.
        Assert.Equal(level * 75, play.player.myStats.earnedExp);
        Assert.Equal(ai.myStats.maxLive, ai.myStats.live);
        Assert.True(Vector2.Distance(ai.Position, play.player.Position) >= 6f);
    }

    [Fact]
    public void TanksDamageAndPushShapesAndPushEachOtherApart()
    {
        using var play = new Play();
        play.Type("play");
        Vector2 p = play.player.Position;
        EnemyControl ai = play.game.allPlayers.OfType<EnemyControl>().First();
        play.Clear(p, 3f, ai);
        StaticEnemy triangle = play.Shape(StaticEnemyType.Triangle, p.x + 0.3f, p.y, Items.TriangeMaxHeath);
        float live = play.player.myStats.live;

        play.Frames(1);
        Assert.Equal(Items.TriangeMaxHeath - play.player.myStats.bulletObj.damage, triangle.health);
        // Touching costs the tank a twentieth of the shape's full health and costs the shape one
        // bullet's damage.
        Assert.Equal(live - Items.TriangeMaxHeath / 20, play.player.myStats.live);
        Assert.True(triangle.moveVector.x > 0f);
        Assert.True(play.player.MoveVector.x < 0f);

        // The triangle is moved to the corner so that only the two tanks touch.
        triangle.x = triangle.y = 0.5f;
        ai.Position = play.player.Position + new Vector2(0f, 0.1f);
        play.Frames(1);
        Assert.Equal(ai.OwnerID, play.player.LastHitID);
        Assert.Equal(play.player.OwnerID, ai.LastHitID);
        Assert.True(play.player.MoveVector.y < 0f);
    }

    [Fact]
    public void TheLeaderboardRanksTanksByScoreAndMarksThePlayer()
    {
        using var play = new Play();
        play.Type("name Ada", "play");
        play.player.myStats.earnedExp = 1000000;
        play.Frames(1);

        string[] rows = play.scene.leaderboard.rows.Select(r => r.text).ToArray();
        Assert.StartsWith("> 1. Ada ", rows[0]);
        Assert.DoesNotContain(rows.Skip(1), r => r.StartsWith(">"));
        // A row's score is its last word.
        int[] scores = rows.Select(r => int.Parse(r.Substring(r.LastIndexOf(' ') + 1))).ToArray();
        Assert.Equal(scores.OrderByDescending(s => s), scores);
    }
}

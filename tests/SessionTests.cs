/*
 * Runs whole game sessions through Play, typing the same commands a player would, stepping frames,
 * then checking game state, Items statics, PlayerPrefs and the tagged lines the game prints. Each
 * test seeds its PlayerPrefs or statics in the callback that Play runs before launch, and disposes
 * Play through using so the folder is deleted and the console restored. Several checks depend on
 * waits: the replay menu opens about two seconds after death, and menus close after half a second.
 */
using System;
using System.IO;
using System.Linq;
using GameControllers;
using UnityEngine;
using Xunit;

/// <summary>
/// Game over, playing again, the rewarded start, the leaderboard and share buttons,
/// reminders, the frame-time overlay, menus, the directly wired buttons and the editor aid.
/// </summary>
public class SessionTests
{
    [Fact]
    public void GameOverSavesTheNextStartAndBestThenOpensTheRestartMenuWithAdAndRatePrompt()
    {
        using var play = new Play(() => PlayerPrefs.SetInt("gameOpenCount", 2));
        // The 121-second wait comes before play, and the level-15 assert shows where editorpoint
        // leaves the player.
        play.Type("wait 121", "play", "editorpoint");
        Assert.Equal(15, play.player.myStats.level);

        play.player.TakeDamage(1000f);
        play.Frames(1);
        int score = play.player.myStats.earnedExp;
        Assert.Equal(GameState.GameOver, play.game.gameState);
        // Dying at level 15 sets the next start to 5; the no-ads test shows dying at level 5 sets
        // it to 2.
        Assert.Equal(5, Items.startingLevel);
        Assert.Equal(score, Items.HighScore);
        Assert.Equal(score.ToString(), play.gui.scoreTextonRestartMenu.text);
        // One frame after death the replay menu is still closed; it only opens after the
        // two-second wait below.
        Assert.False(play.gui.replayMenu.gameObject.activeSelf);

        // The open count seeded before launch is what this test pairs with the rate dialog
        // appearing at this game over.
        play.Type("wait 2");
        Assert.True(play.gui.replayMenu.gameObject.activeSelf);
        Assert.Contains("[ads] interstitial shown", play.Output);
        Assert.Contains("[dialog] " + LanguageTexts.GetText("RateTitle"), play.Output);
        play.Type("rate yes");
        Assert.Equal(1, PlayerPrefs.GetInt("isRate"));
    }

    [Fact]
    public void WithNoAdsGameOverShowsNoInterstitialAndASignedInPlayerPostsTheScore()
    {
        using var play = new Play(() =>
        {
            Items.IsNoAds = true;
            Items.startingLevel = 5;
            PlayerPrefs.SetInt("gameOpenCount", 1);
        });
        play.Type("wait 121", "play");
        Assert.Equal(5, play.player.myStats.level);
        play.player.myStats.earnedExp = 321;
        play.player.TakeDamage(1000f);
        play.Type("wait 2.1");

        Assert.Equal(2, Items.startingLevel);
        Assert.True(play.gui.replayMenu.gameObject.activeSelf);
        // The posted score is the 321 set on the player above, read back after death.
        Assert.Contains("[leaderboard] YOUR_ANDROID_LEADERBOARD_ID got " + play.player.myStats.earnedExp, play.Output);
        Assert.DoesNotContain("interstitial", play.Output);
        Assert.DoesNotContain("[dialog]", play.Output);
    }

    [Fact]
    public void PlayAgainPutsThePlayerBackAtTheNextStartingLevel()
    {
        using var play = new Play(() => Items.startingLevel = 5);
        play.Type("play");
        play.player.TakeDamage(1000f);
        play.Type("wait 2.1", "again");

        Assert.Equal(GameState.InGame, play.game.gameState);
        Assert.Single(play.game.allPlayers, p => p == play.player);
        Assert.Equal(2, play.player.myStats.level);
        // After playing again, life is expected to sit above maxLive, by at least 1 and at most
        // 15.
        Assert.InRange(play.player.myStats.live, play.player.myStats.maxLive + 1, play.player.myStats.maxLive + 15);
        Assert.True(play.game.playerTransform.gameObject.activeSelf);
        Assert.True(play.gui.inGameUI.gameObject.activeSelf);
        play.Type("wait 0.5");
        Assert.False(play.gui.replayMenu.gameObject.activeSelf);
    }

    [Fact]
    public void AWatchedRewardedAdStartsNineLevelsHigher()
    {
        using var play = new Play();
        play.Type("play");
        play.player.TakeDamage(1000f);
        play.Type("wait 2.1", "reward");

        Assert.Contains("[ads] rewarded ad watched", play.Output);
        Assert.Equal(GameState.InGame, play.game.gameState);
        Assert.Equal(10, play.player.myStats.level);
        Assert.True(play.gui.gunPanels[0].gameObject.activeSelf);
    }

    [Fact]
    public void ARewardedAdIsOfferedAgainOnlyOnceItsCooldownHasPassed()
    {
        using var play = new Play();
        play.Type("play");
        play.player.TakeDamage(1000f);
        play.Type("wait 2.1", "reward");
        play.player.TakeDamage(1000f);
        // The button stays hidden 117 seconds after the second death and shows 4 seconds later, so
        // the cooldown ends somewhere in that window.
        play.Type("wait 117");
        Assert.False(play.gui.incentivizedButton.activeInHierarchy);

        play.Type("wait 4");
        Assert.True(play.gui.incentivizedButton.activeInHierarchy);
        play.Type("reward");
        // Splitting on the marker gives one more piece than it has matches, so 3 pieces means
        // exactly two watched ads.
        Assert.Equal(2, play.Output.Split("[ads] rewarded ad watched").Length - 1);
    }

    [Fact]
    public void TheLeaderboardButtonSignsInPostsTheBestAndShowsTheBoard()
    {
        using var play = new Play(() => Items.HighScore = 500);
        play.Type("leaderboard");

        string output = play.Output;
        int signIn = output.IndexOf("[sign-in] signed in");
        int post = output.IndexOf("[leaderboard] YOUR_ANDROID_LEADERBOARD_ID got 500");
        int board = output.IndexOf("[leaderboard] YOUR_ANDROID_LEADERBOARD_ID: local player 500");
        // IndexOf returns -1 when a line is missing; with signIn at least 0 and each later index
        // strictly greater, all three must be present and in this order.
        Assert.True(signIn >= 0 && signIn < post && post < board);
    }

    [Fact]
    public void ShareSavesAPngOfTheScreenAndAsksThePhoneToShareTheScore()
    {
        using var play = new Play();
        play.Type("play");
        play.player.myStats.earnedExp = 1234;
        play.Type("share");
        // The move stick is hidden while the capture is pending and shown again once the two
        // frames have run.
        Assert.False(play.scene.moveStick.gameObject.activeSelf);

        play.Frames(2);
        // Single fails unless the capture wrote exactly one PNG into this play's
        // persistentDataPath folder.
        byte[] png = File.ReadAllBytes(Directory.GetFiles(play.folder, "*.png").Single());
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
        // Checks the file signature, then the width and height fields of the header chunk, against
        // fixed values.
        Assert.Equal(new byte[] { 0, 0, 7, 128, 0, 0, 4, 56 }, png.Skip(16).Take(8));
        string text = LanguageTexts.GetText("MyScoreShare") + " #ionspace: " + play.player.myStats.earnedExp;
        Assert.Contains(AndroidJavaObject.calls, c => c.Contains("EXTRA_TEXT") && c.Contains(text));
        Assert.Contains(AndroidJavaObject.calls, c => c.Contains("startActivity"));
        Assert.True(play.scene.moveStick.gameObject.activeSelf);
    }

    [Fact]
    public void RemindersAreScheduledOnPauseAndQuitAndCancelledOnResume()
    {
        using var play = new Play();
        var scheduled = NotificationController.instance.scheduled;
        play.Type("pause");
        // Delays in seconds: one, three, seven and fourteen days.
        Assert.Equal(new[] { 86400, 259200, 604800, 1209600 }, scheduled.Select(n => n.seconds));
        // Each day text holds alternatives split by '_', and the reminder uses one of them.
        Assert.Contains(scheduled[0].message, LanguageTexts.GetText("day1Notif").Split('_'));
        Assert.Contains(scheduled[3].message, LanguageTexts.GetText("day14Notif").Split('_'));
        // The day-7 text splits on '*' into a prefix and a suffix with a number put between them.
        string[] day7 = LanguageTexts.GetText("day7Notif").Split('*');
        string message = scheduled[2].message;
        Assert.StartsWith("'", message);
        Assert.EndsWith(day7[1], message);
        // The number starts right after the prefix and runs until the suffix begins, so its length
        // is the message length minus the suffix minus that start.
        int number = int.Parse(message.Substring(message.IndexOf(day7[0]) + day7[0].Length, message.Length - day7[1].Length - message.IndexOf(day7[0]) - day7[0].Length));
        Assert.InRange(number, 59, 114);

        play.Type("resume");
        Assert.Empty(scheduled);
        play.Type("pause", "quit");
        // Pausing and then quitting leaves four reminders, not eight.
        Assert.Equal(4, scheduled.Count);
    }

    [Fact]
    public void InTheBackgroundTheGameRunsNoFrames()
    {
        using var play = new Play();
        play.Type("play", "wait 1");
        // Status is a text snapshot of the scene, so equality shows the 20 paused seconds changed
        // nothing.
        string before = Program.Status(play.scene);
        play.Type("pause", "wait 20", "resume");
        Assert.Equal(before, Program.Status(play.scene));
        play.Type("wait 1");
        // Two one-second waits give about 2 seconds to one decimal place, so paused time adds
        // nothing to Time.time.
        Assert.Equal(2f, Time.time, 1);
    }

    [Fact]
    public void AnOpenFiveDaysAfterTheLastSendsItsEventAndStoresTheNewOpen()
    {
        using var play = new Play(() => PlayerPrefs.SetString("LastOpen", DateTime.Now.AddDays(-5).ToString("o")));

        Assert.Contains("[analytics] NotificationNotShown 2", play.Output);
        // Launch replaced the five-day-old value with the current time, so the stored open falls
        // within the last minute.
        Assert.True(DateTime.Parse(PlayerPrefs.GetString("LastOpen")) > DateTime.Now.AddMinutes(-1));
        // A second launch on the same folder must send the event again, this time with 4.
        play.Launch();
        Assert.Contains("[analytics] NotificationNotShown 4", play.Output);
    }

    [Fact]
    public void TheFrameTimeOverlayShowsTheAveragedFrameTime()
    {
        using var play = new Play();
        play.Frames(120);
        // After 120 fixed-length frames the averaged label shows both milliseconds and fps.
        Assert.Equal("16.7 ms (60 fps)", GUI.lastLabel);
    }

    [Fact]
    public void AnimatedMenusCloseAfterTheirAnimationAndPlainPanelsAtOnce()
    {
        using var play = new Play();
        play.Type("play");
        // Right after play, the animated start menu is still open alongside the in-game UI and
        // only closes after the half-second wait.
        Assert.True(play.gui.startMenu.gameObject.activeSelf);
        Assert.True(play.gui.inGameUI.gameObject.activeSelf);
        play.Type("wait 0.5");
        Assert.False(play.gui.startMenu.gameObject.activeSelf);

        // The in-game UI is a plain panel and closes at once, with no wait.
        play.gui.CloseAllInGameUI();
        Assert.False(play.gui.inGameUI.gameObject.activeSelf);
    }

    [Fact]
    public void TheDirectlyWiredButtonsResetTheStartLevelAndShowTheAdTestSuite()
    {
        using var play = new Play(() => Items.startingLevel = 6);
        // The label reads the starting level seeded before launch.
        Assert.Equal("6", play.gui.startingLevelOnStart.text);

        play.Type("newday", "testads");
        // newday resets the start level to 1 and updates both the start and restart labels.
        Assert.Equal(1, Items.startingLevel);
        Assert.Equal("1", play.gui.startingLevelOnStart.text);
        Assert.Equal("1", play.gui.startingLevelOnReStart.text);
        Assert.Contains("[ads] mediation test suite shown", play.Output);
    }

    [Fact]
    public void TheEditorAidLogsTwoDistancesAndTheirMean()
    {
        using var play = new Play();
        // The main transform stays at the origin, so tr1 at (3,4,0) is 5 away and tr2 at (0,0,10)
        // is 10 away, with a mean of (5+10)/2 = 7.5.
        DistanceForEditor aid = new GameObject("Aid").AddComponent<DistanceForEditor>();
        aid.mainTr = new GameObject("Main").transform;
        aid.tr1 = new GameObject("One").transform;
        aid.tr2 = new GameObject("Two").transform;
        aid.tr1.position = new Vector3(3f, 4f, 0f);
        aid.tr2.position = new Vector3(0f, 0f, 10f);

        play.Frames(1);
        // The three values are logged on consecutive lines in this order.
        Assert.Contains(string.Join(Environment.NewLine, "5", "10", "7.5"), play.Output);
    }
}

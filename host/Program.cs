/*
 * Drives the game from a line-based text script. Main builds the scene, runs one frame, then hands
 * each standard-input line to Type until input ends or "quit" returns false. Type splits a line
 * into a command word and the rest, and turns it into the calls a touch, a button press or a
 * system event would make. Press lets a button act only while its holder is on screen. Menu
 * presses are followed by one frame so their effects land, and "wait" advances time in whole
 * frames through Scene.Wait. Status gathers open panels, tanks, HUD texts and leaderboard rows
 * into a text snapshot.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: builds the scene, steps the engine's loop at 60 frames a second, and reads the
/// person's touches and presses from standard input, one a line (see README).
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scene scene = Scene.Build();
        // One frame runs before any command so that the components' start-up code has already run
        // when the first line is read.
        EngineLoop.Step(Scene.FrameTime);
        string line;
        // The body is empty: reading stops at the end of input, where ReadLine gives null, or when
        // Type returns false for "quit".
        while ((line = Console.ReadLine()) != null && Type(scene, line))
        {
        }
    }

    /// <summary>
    /// Does what one typed line says; false after quit.
    /// </summary>
    public static bool Type(Scene scene, string line)
    {
        // A count of 2 keeps everything after the first space together, so "name Big Tank" gives
        // the command "name" and the rest "Big Tank". A blank line gives the command "", which
        // does nothing.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        GuiControl gui = scene.gui;
        switch (words[0])
        {
            case "":
            // A line whose first word is "#" is a comment, so "# opening moves" is skipped whole.
            case "#":
                break;
            case "name":
                gui.nameInputField.text = rest;
                break;
            case "play":
                Press(gui.startMenu, scene.game.StartGame);
                // A press lands in a frame, which runs to its end: the camera moves to the new game.
                scene.Wait(Scene.FrameTime);
                break;
            case "again":
                Press(gui.replayMenu, scene.game.ReStartGame);
                scene.Wait(Scene.FrameTime);
                break;
            case "reward":
                Press(gui.incentivizedButton, adController.current.showIncentivizedAd);
                scene.Wait(Scene.FrameTime);
                break;
            case "move":
                // The touch comes from Touch, 100 units from the stick's back toward the typed
                // angle, the same distance as the movementRange that Scene.Stick gives each stick.
                scene.moveStick.OnPointerDown(Touch(scene.moveStick.buttonBack, rest));
                break;
            case "stop":
                scene.moveStick.OnPointerUp(new PointerEventData());
                break;
            case "fire":
                scene.fireStick.OnPointerDown(Touch(scene.fireStick.buttonBack, rest));
                break;
            case "cease":
                scene.fireStick.OnPointerUp(new PointerEventData());
                break;
            case "wait":
                // The invariant culture makes "0.5" read the same on any locale. A malformed
                // number throws out of Type.
                scene.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "upgrade":
                // The lambda runs int.Parse only once Press has found the upgrade panel on screen.
                Press(gui.upgradePanel, () => gui.OnUpgradeButton(int.Parse(rest)));
                break;
            case "gun":
                // The open tier is the first gun panel with activeSelf set. Index 0 is tier 2,
                // matching the rows of Scene.GunButtons.
                int tier = Array.FindIndex(gui.gunPanels, p => p.gameObject.activeSelf);
                if (tier < 0)
                    Console.WriteLine("no gun panel is open");
                else
                {
                    // The choice is 1-based. With Guns3Panel open, "gun 2" gives tier 1 and
                    // GunButtons[1][1], which is 6, so OnGunButton(6) runs.
                    gui.OnGunButton(Scene.GunButtons[tier][int.Parse(rest) - 1]);
                    // The button's panel closes, as its SetUpGunsNPanel(false) does.
                    gui.gunPanels[tier].PlayReverse();
                }
                break;
            case "leaderboard":
                scene.services.ShowLeaderboards();
                break;
            case "share":
                scene.share.share();
                break;
            case "promo":
                Press(scene.promo.promoObject, scene.promo.onPromoButtonPress);
                break;
            case "rate":
                // Any answer other than "yes" or "later", an empty one included, counts as
                // declined.
                MNDialogResult answer = rest == "yes" ? MNDialogResult.RATED : rest == "later" ? MNDialogResult.REMIND : MNDialogResult.DECLINED;
                if (MobileNativeRateUs.shown == null)
                    Console.WriteLine("no rate dialog is open");
                else
                    MobileNativeRateUs.shown.Answer(answer);
                break;
            case "pause":
            case "resume":
                // The flag makes Scene.Wait skip frames while paused. Both commands broadcast
                // OnApplicationPause with the new state.
                scene.paused = words[0] == "pause";
                EngineLoop.SendToAll("OnApplicationPause", scene.paused);
                break;
            case "quit":
                // The quit message is broadcast first, and then returning false ends Main's loop.
                EngineLoop.SendToAll("OnApplicationQuit");
                return false;
            case "newday":
                scene.game.NewDayLevels();
                break;
            case "editorpoint":
                scene.game.EarndEditorPoint();
                break;
            case "testads":
                adController.current.TestHeyzap();
                break;
            case "status":
                Console.Write(Status(scene));
                break;
            default:
                Console.WriteLine("unknown: " + line);
                break;
        }
        return true;
    }

    static void Press(PanelController panel, Action button)
    {
        Press(panel.gameObject, button);
    }

    /// <summary>
    /// A button can only be pressed while what holds it is on screen.
    /// </summary>
    static void Press(GameObject holder, Action button)
    {
        // activeInHierarchy also needs every parent to be active. The reward button sits under
        // ReplayMenu, so it can be pressed only while that menu is open.
        if (holder.activeInHierarchy)
            button();
        else
            Console.WriteLine(holder.name + " is not on screen");
    }

    /// <summary>
    /// A touch at the edge of the stick, toward a direction in degrees (0 right, 90 up).
    /// </summary>
    static PointerEventData Touch(Transform stickBack, string degrees)
    {
        // Dividing by Rad2Deg turns degrees into radians. "90" gives pi/2 and an offset of about
        // (0, 100) from the back's position.
        float angle = float.Parse(degrees, CultureInfo.InvariantCulture) / Mathf.Rad2Deg;
        return new PointerEventData { position = (Vector2)stickBack.position + new Vector2(Mathf.Cos(angle), Mathf.Sin(angle)) * 100f };
    }

    /// <summary>
    /// What the screen would show.
    /// </summary>
    public static string Status(Scene scene)
    {
        GuiControl gui = scene.gui;
        var open = new List<string>();
        foreach (PanelController panel in new[] { gui.startMenu, gui.replayMenu, gui.inGameUI, gui.upgradePanel })
        {
            // Panels are checked by their own activeSelf flag. The reward button below uses
            // activeInHierarchy so that its parent menu counts.
            if (panel.gameObject.activeSelf)
                open.Add(panel.gameObject.name);
        }
        if (gui.incentivizedButton.activeInHierarchy)
            open.Add(gui.incentivizedButton.name);
        for (int i = 0; i < gui.gunPanels.Length; i++)
        {
            if (gui.gunPanels[i].gameObject.activeSelf)
                open.Add(gui.gunPanels[i].gameObject.name + " [" + string.Join(", ", Array.ConvertAll(Scene.GunButtons[i], g => (GunTypes)g)) + "]");
        }
        var text = new System.Text.StringBuilder();
        Player player = scene.game.myPlayer;
        // The player line is left out while myPlayer is null.
        if (player != null)
            text.AppendLine("player '" + player.Name + "' at " + player.Position + " level " + player.myStats.level + " health " + player.myStats.live.ToString("0") + "/" + player.myStats.maxLive.ToString("0") + " gun " + player.myStats.gunType + " score " + player.myStats.earnedExp);
        text.AppendLine("open: " + string.Join(", ", open));
        // The person's own tank is dropped by IsPlayer, and tanks outside the camera are dropped
        // by IsInCamera.
        List<Player> onScreen = scene.game.allPlayers.FindAll(p => !p.IsPlayer() && scene.game.IsInCamera(p.Position));
        text.AppendLine("tanks on screen: " + string.Join(" | ", onScreen.ConvertAll(p => "'" + p.Name + "' at " + p.Position + " health " + p.myStats.live.ToString("0") + "/" + p.myStats.maxLive.ToString("0"))));
        text.AppendLine("start level: " + gui.startingLevelOnStart.text + ", name field: " + gui.nameInputField.text + ", restart score: " + gui.scoreTextonRestartMenu.text);
        text.AppendLine("hud: " + gui.playerLevelTxt.text + ", bar " + gui.playerLevelProgressBar.fillAmount.ToString("0.00") + ", upgrades " + gui.usableUpgradeTxt.text + ", score " + scene.game.scoreText.text
            + ", stats " + string.Join(" ", Array.ConvertAll(gui.upgradeBars, b => b.fillAmount.ToString("0.0"))));
        text.AppendLine("message: " + gui.messageTxt.text);
        text.AppendLine("leaderboard: " + string.Join(" | ", Array.ConvertAll(scene.leaderboard.rows, r => r.text)));
        text.AppendLine("frame time: " + GUI.lastLabel);
        // The promotion text is shown only while the banner object is active.
        text.AppendLine("promotion: " + (scene.promo.promoObject.activeSelf ? scene.promo.promoText.text : "hidden"));
        return text.ToString();
    }
}

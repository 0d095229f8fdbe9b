/*
 * Builds the game's object graph in code. It creates named GameObjects carrying the scripts'
 * components, fills the fields those components read, and returns a Scene that holds the handles
 * Program's commands drive. Build resets the engine loop first, so a new scene replaces any
 * earlier one, and nothing in it runs until the first EngineLoop.Step. Wait turns seconds into
 * whole fixed frames and does nothing while paused. Small helpers make named objects, sprite-only
 * prefabs, panels with an optional opening animation, and joysticks with back and knob children.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code because the engine's scene loader is not here: the real
/// components, wired as the editor would wire them. The art is missing, so every sprite is blank.
/// </summary>
public class Scene
{
    /// <summary>
    /// Every frame is stepped with this same delta of 1/60 s, about 0.0167 s.
    /// </summary>
    public const float FrameTime = 1f / 60f;

    /// <summary>
    /// The guns each gun panel's buttons offer, tiers 2 to 6: the GunTypes values that
    /// PlayerStatics.RandomGunUpgrade draws from for the same tier.
    /// </summary>
    public static readonly int[][] GunButtons =
    {
        new[] { 1, 2, 3 },
        new[] { 5, 6, 7, 18, 19, 20 },
        new[] { 8, 9, 10, 21, 22, 23 },
        new[] { 11, 12, 13, 24, 25, 26 },
        new[] { 15, 16, 17, 27, 28, 29, 30, 31 },
    };

    public GameManager game;
    public GuiControl gui;
    public LeaderboardPanel leaderboard;
    public MoveJoystick moveStick;
    public FireJoystick fireStick;
    public GameServicesController services;
    public Share share;
    public brivatraXpromo promo;
    /// <summary>
    /// In the background the engine runs no frames.
    /// </summary>
    public bool paused;

    public void Wait(float seconds)
    {
        // While paused the call returns without stepping, so no game time passes.
        if (paused)
            return;
        // Stopping half a frame early rounds to the nearest frame and absorbs float drift.
        // Wait(1/60) steps once, Wait(0.5) steps 30 times, and Wait(0.005) or a negative time
        // steps none.
        for (float t = 0f; t < seconds - FrameTime / 2f; t += FrameTime)
            EngineLoop.Step(FrameTime);
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        // Each component gets its own new GameObject with the given name. A null parent leaves it
        // at the root.
        T component = new GameObject(name).AddComponent<T>();
        component.transform.SetParent(parent);
        return component;
    }

    static Transform Blank(string name)
    {
        return Add<SpriteRenderer>(name).transform;
    }

    static PanelController Panel(string name, bool startDeactivate, float animationLength = 0f)
    {
        PanelController panel = Add<PanelController>(name);
        panel.startDeactivate = startDeactivate;
        // Only panels given a length get an Animation and the "open" clip name. Here those are the
        // start and replay menus, at 0.4 s each.
        if (animationLength > 0f)
        {
            panel.animName = "open";
            panel.gameObject.AddComponent<Animation>()[panel.animName].length = animationLength;
        }
        return panel;
    }

    static T Stick<T>(string name, Transform canvas, float x) where T : Component, new()
    {
        T stick = Add<T>(name, canvas);
        RectTransform back = Add<RectTransform>(name + "Back", stick.transform);
        RectTransform knob = Add<RectTransform>(name + "Knob", stick.transform);
        // Back and knob start at the same point, (x, 200), so each stick begins at rest. The move
        // stick sits at x 200 and the fire stick at x 1720.
        back.position = knob.position = new Vector3(x, 200f);
        // The two stick types are matched one by one to set the same three fields on each.
        if (stick is MoveJoystick move)
        {
            move.movementRange = 100;
            move.buttonBack = back;
            move.buttonKnob = knob;
        }
        else if (stick is FireJoystick fire)
        {
            fire.movementRange = 100;
            fire.buttonBack = back;
            fire.buttonKnob = knob;
        }
        return stick;
    }

    /// <summary>
    /// Forgets the last scene and builds a new one; its behaviours start on the first frame.
    /// </summary>
    public static Scene Build()
    {
        // The reset comes before any object is created, so objects from an earlier scene are not
        // stepped with the new ones.
        EngineLoop.Reset();
        Scene scene = new Scene();
        Transform canvas = new GameObject("Canvas").transform;

        GuiControl gui = scene.gui = Add<GuiControl>("GuiControl");
        gui.startingLevelOnStart = Add<Text>("StartingLevelOnStart", canvas);
        gui.startingLevelOnReStart = Add<Text>("StartingLevelOnReStart", canvas);
        gui.playerNameTxt = Add<Text>("PlayerName", canvas);
        gui.scoreTextonRestartMenu = Add<Text>("ScoreOnRestartMenu", canvas);
        gui.playerLevelTxt = Add<Text>("PlayerLevel", canvas);
        gui.usableUpgradeTxt = Add<Text>("UsableUpgrades", canvas);
        gui.messageTxt = Add<Text>("Message", canvas);
        gui.nameInputField = Add<InputField>("NameInput", canvas);
        gui.playerLevelProgressBar = Add<Image>("LevelBar", canvas);
        // Six bars, one per stat. SetUpgradeProgresBars reads a six-entry counts array for every
        // bar, so the two lengths must match.
        gui.upgradeBars = new Image[6];
        for (int i = 0; i < 6; i++)
            gui.upgradeBars[i] = Add<Image>("UpgradeBar" + i, canvas);
        // Only the start menu is built with startDeactivate false. Every other panel passes true.
        gui.startMenu = Panel("StartMenu", false, 0.4f);
        gui.replayMenu = Panel("ReplayMenu", true, 0.4f);
        gui.inGameUI = Panel("InGameUI", true);
        gui.upgradePanel = Panel("UpgradePanel", true);
        gui.gunPanels = new PanelController[5];
        // The panels are named Guns2Panel to Guns6Panel, so index i is tier i + 2, the same order
        // as GunButtons and SetUpGuns2Panel to SetUpGuns6Panel.
        for (int i = 0; i < 5; i++)
            gui.gunPanels[i] = Panel("Guns" + (i + 2) + "Panel", true);
        // Parenting the button under the replay menu keeps it off screen while that menu is
        // closed, even when GuiControl.Update sets it active.
        gui.incentivizedButton = Add<Image>("RewardButton", gui.replayMenu.transform).gameObject;

        GameObject managers = new GameObject("GameManager");
        GameManager game = scene.game = managers.AddComponent<GameManager>();
        PoolManager pool = managers.AddComponent<PoolManager>();
        pool.triangleCount = 150;
        pool.squareCount = 250;
        pool.hexagonCount = 40;
        managers.AddComponent<nameScript>();
        scene.leaderboard = managers.AddComponent<LeaderboardPanel>();
        // Ten rows. LeaderboardPanel empties any row beyond the number of tanks.
        scene.leaderboard.rows = new Text[10];
        for (int i = 0; i < 10; i++)
            scene.leaderboard.rows[i] = Add<Text>("LeaderRow" + i, canvas);

        game.myCamera = Add<Camera>("Main Camera");
        game.myCamera.orthographicSize = 4f;
        game.playerTransform = Blank("Player");
        game.aiPrefab = Blank("AITank").gameObject;
        game.levelLimits = new List<int>();
        game.worldCanvas = new GameObject("WorldCanvas").transform;
        game.bulletPrefab = Blank("Bullet");
        game.bullet2Prefab = Blank("Bullet2");
        game.bullet3Prefab = Blank("Bullet3");
        game.bullet4Prefab = Blank("Bullet4");
        game.trianglePrefab = Blank("Triangle");
        game.squarePrefab = Blank("Square");
        game.hexagonPrefab = Blank("Hexagon");
        game.liveBarPrefab = Add<HealthBar>("HealthBar");
        game.liveBarPrefab.filling = Add<SpriteRenderer>("Filling", game.liveBarPrefab.transform).transform;
        game.nameScorePrefab = Add<NameScore>("NameScore");
        game.nameScorePrefab.namee = Add<Text>("Name", game.nameScorePrefab.transform);
        // One sprite for each GunTypes value from 0 to 31, named after the enum. OnGunButton
        // indexes this array by gun value, and the highest in GunButtons is 31. At 100 pixels per
        // unit, a 64-pixel texture spans 0.64 units.
        game.weaponPrefabs = new Sprite[32];
        for (int i = 0; i < 32; i++)
        {
            game.weaponPrefabs[i] = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), Vector2.zero, 100f);
            game.weaponPrefabs[i].name = ((GunTypes)i).ToString();
        }
        game.scoreText = Add<Text>("Score", canvas);
        // The same stick objects go to GameManager and to Scene, so Program's touches reach the
        // sticks the game reads.
        game.moveJoystic = scene.moveStick = Stick<MoveJoystick>("MoveJoystick", canvas, 200f);
        game.rotateJoystic = scene.fireStick = Stick<FireJoystick>("FireJoystick", canvas, 1720f);

        ParallaxObjects background = Add<ParallaxObjects>("Background");
        background.gameObject.AddComponent<MeshRenderer>();
        background.isbg = true;
        background.moveSpeed = 0.01f;
        ParallaxObjects stars = Add<ParallaxObjects>("Stars");
        stars.isParent = true;
        stars.moveSpeed = 0.05f;
        // Twenty stars are made as children of the Stars parent.
        for (int i = 0; i < 20; i++)
            Add<ParallaxObjects>("Star", stars.transform);
        game.parallaxes = new List<ParallaxObjects> { background, stars };

        Add<adController>("AdController");
        Add<OpenController>("OpenController");
        Add<NotificationManager>("NotificationManager");
        scene.services = Add<GameServicesController>("GameServices");
        Add<FPSDisplay>("FPSDisplay");

        scene.share = Add<Share>("Share");
        GameObject shareBanner = new GameObject("ShareBanner");
        // The share banner starts inactive. Share is given the banner to enable and the two sticks
        // to disable.
        shareBanner.SetActive(false);
        scene.share.objectsToDisable = new[] { scene.moveStick.gameObject, scene.fireStick.gameObject };
        scene.share.objectsToEnable = new[] { shareBanner };

        scene.promo = Add<brivatraXpromo>("XPromo");
        // The banner holds the image and the text as children. Program's status reads its
        // activeSelf flag and promoText.
        scene.promo.promoObject = new GameObject("PromoBanner");
        scene.promo.promoImage = Add<Image>("PromoImage", scene.promo.promoObject.transform);
        scene.promo.promoText = Add<Text>("PromoText", scene.promo.promoObject.transform);
        scene.promo.utmContent = "menu";
        return scene;
    }
}

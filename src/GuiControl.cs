using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The menus, the HUD, the upgrade panel and the gun-choice panels. Menus and panels are
/// PanelControllers, opened with PlayForward and closed with PlayReverse.
/// </summary>
public class GuiControl : MonoBehaviour
{
    public static GuiControl instance;

    public Text startingLevelOnReStart;
    public Text startingLevelOnStart;
    public Text playerNameTxt;
    public Text scoreTextonRestartMenu;
    public Text playerLevelTxt;
    public Text usableUpgradeTxt;
    public Text messageTxt;
    public InputField nameInputField;
    public Image playerLevelProgressBar;
    /// <summary>
    /// One bar a stat, in the order of PlayerStatics.Upgrade: move speed, bullet speed, fire time,
    /// damage, health gain, max health.
    /// </summary>
    public Image[] upgradeBars;

    public PanelController startMenu;
    public PanelController replayMenu;
    public PanelController inGameUI;
    public PanelController upgradePanel;
    /// <summary>
    /// The gun-choice panels of the tiers 2 to 6.
    /// </summary>
    public PanelController[] gunPanels;
    /// <summary>
    /// The restart menu's rewarded-ad button.
    /// </summary>
    public GameObject incentivizedButton;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        nameInputField.text = Items.lastUsedName;
    }

    void Update()
    {
        // The rewarded button shows only while an ad is ready and its cooldown has passed.
        incentivizedButton.SetActive(adController.current.isIncentivizedAvailable() && adController.current.timeCheckForIncentivized);
    }

    public void SetUpMenuOnStart(bool open)
    {
        SetMenu(startMenu, open);
    }

    public void SetUpMenuOnReplay(bool open)
    {
        SetMenu(replayMenu, open);
    }

    void SetMenu(PanelController menu, bool open)
    {
        SetPanel(menu, open);
        // Closing a menu starts the game, so the in-game UI shows.
        if (!open)
            SetPanel(inGameUI, true);
    }

    public void CloseAllInGameUI()
    {
        SetPanel(inGameUI, false);
        SetPanel(upgradePanel, false);
        foreach (PanelController panel in gunPanels)
            SetPanel(panel, false);
    }

    public void SetUpGradePanel(bool open)
    {
        SetPanel(upgradePanel, open);
    }

    public void SetUpgradeProgresBars()
    {
        PlayerStatics stats = GameManager.instance.myPlayer.myStats;
        int[] counts = { stats.upMoveSpeedCount, stats.upBulletSpeedCount, stats.upFireTimeCount, stats.upDamageCount, stats.upHealthGainCount, stats.upMaxHealthCount };
        for (int i = 0; i < upgradeBars.Length; i++)
        {
            // A bar is full at 10 upgrades, where RandomUpgrade stops each stat.
            upgradeBars[i].fillAmount = counts[i] / 10f;
        }
    }

    public void SetUpGuns2Panel(bool open)
    {
        SetPanel(gunPanels[0], open);
    }

    public void SetUpGuns3Panel(bool open)
    {
        SetPanel(gunPanels[1], open);
    }

    public void SetUpGuns4Panel(bool open)
    {
        SetPanel(gunPanels[2], open);
    }

    public void SetUpGuns5Panel(bool open)
    {
        SetPanel(gunPanels[3], open);
    }

    public void SetUpGuns6Panel(bool open)
    {
        SetPanel(gunPanels[4], open);
    }

    public void SetMessageText(string destroyedName)
    {
        messageTxt.text = "You destroyed " + destroyedName;
    }

    /// <summary>
    /// The upgrade panel's six buttons, numbered as in PlayerStatics.Upgrade.
    /// </summary>
    public void OnUpgradeButton(int upgradeType)
    {
        PlayerControl player = (PlayerControl)GameManager.instance.myPlayer;
        player.myStats.Upgrade(upgradeType);
        player.SetUsableUpgrade();
        SetUpgradeProgresBars();
    }

    /// <summary>
    /// A gun panel's buttons, each wired with the GunTypes value it offers and with its panel's
    /// SetUpGunsNPanel(false). The sprite and size follow the new gun, as EnemyControl.EarnExp
    /// does for the AI.
    /// </summary>
    public void OnGunButton(int gunType)
    {
        Player player = GameManager.instance.myPlayer;
        player.myStats.UpgradeGunType((GunTypes)gunType);
        player.sprite.sprite = GameManager.instance.weaponPrefabs[gunType];
        player.SetScale();
    }

    static void SetPanel(PanelController panel, bool open)
    {
        if (open)
            panel.PlayForward();
        else if (panel.gameObject.activeSelf)
            panel.PlayReverse();
    }
}

/*
 * Tracks a player's progression: experience, level, per-stat upgrade counts, health and the active
 * gun's bullet values. Changing gun copies that gun's base values into bulletObjNoUpgrade;
 * SetNewGunValuesWithUpgrades then rebuilds bulletObj from those bases plus the counts, so
 * upgrades carry over to a new gun. AddExp feeds CalculateLevel, which walks GameManager's
 * level-limit table. On a level-up it either opens a gun panel for the in-game local player or
 * picks a random gun and random stat upgrades. The owner calls HealthGain each frame to regenerate
 * health.
 */
using System;
using UnityEngine;

public class PlayerStatics
{
    #region Declarations
	public BulletObj bulletObj = new BulletObj();

	public BulletObj bulletObjNoUpgrade = new BulletObj();

	public int totalExp;

	public int earnedExp;

	public GunTypes gunType;

	/// <summary>
	/// Per-upgrade increments used by SetNewGunValuesWithUpgrades.
	/// </summary>
	private float upMoveSpeedValue = 0.08f;

	private float upBulletSpeedValue = 0.1f;

	private float upFireTimeValue = 0.03f;

	private float upDamagaValue = 0.8f;

	private int startLive = 70;

	public float upMaxLiveValue = 10f;

	private float startHealtGain = 0.15f;

	private float upHelathGainValue = 0.01f;

	public int level;

	/// <summary>
	/// Upgrades spent so far. It starts at 1, so level minus this value is the number still
	/// available, which is 0 at level 1.
	/// </summary>
	public int usedUpGradeCount;

	public int upMoveSpeedCount;

	public int upBulletSpeedCount;

	public int upFireTimeCount;

	public int upDamageCount;

	public int upHealthGainCount;

	public int upMaxHealthCount;

	public float live;

	public float maxLive;

	private float healthGain;

	/// <summary>
	/// Cleared by AddExp and set by RandomGunUpgrade.
	/// </summary>
	public bool doUpgrade;
    #endregion
	public PlayerStatics()
	{
		ResetPlayerStats();
		// Stats are reset before the gun is chosen, so the gun's values are built from zero
		// upgrade counts.
		ChanegGunType(GunTypes.defaultGun);
	}

	public void AddExp(int exp)
	{
		doUpgrade = false;
		totalExp += exp;
		earnedExp += exp;
		CalculateLevel();
	}

	public void HealthGain()
	{
		if (live < maxLive)
		{
			// Regenerates healthGain times 7 per second, capped at maxLive; the base 0.15 gives
			// 1.05 per second.
			live = Mathf.Min(live + healthGain * Time.deltaTime * 7f, maxLive);
		}
	}

	public void ResetPlayerStats()
	{
		upMoveSpeedCount = upBulletSpeedCount = upFireTimeCount = upDamageCount = upHealthGainCount = upMaxHealthCount = 0;
		// Health and max health both start at startLive (70).
		live = maxLive = startLive;
		healthGain = startHealtGain;
		totalExp = earnedExp = 0;
		level = 1;
		usedUpGradeCount = 1;
	}

	public void UpgradeGunType(GunTypes newGunType)
	{
		ChanegGunType(newGunType);
	}

	public void ChanegGunType(GunTypes newGunType)
	{
		gunType = newGunType;

		switch (newGunType)
		{
			case GunTypes.defaultGun:
				bulletObj = Items.BulletOfDefaultGun;
				break;
			case GunTypes.largeFrontGun:
				bulletObj = Items.BulletOfLargeFrontGun;
				break;
			case GunTypes.longThinGun:
				bulletObj = Items.BulletOflongThinGun;
				break;
			case GunTypes.cifteGr1:
				bulletObj = Items.BulletOfcifteGr1;
				break;
			case GunTypes.twoTileGun:
				bulletObj = Items.BulletOfTwoTileGun;
				break;
			case GunTypes.tripleEqualAngle:
				bulletObj = Items.BulletOfTripleEqualAngle;
				break;
			case GunTypes.tripleOneSide:
				bulletObj = Items.BulletOfTripleOneSide;
				break;
			case GunTypes.tripleTwoOne:
				bulletObj = Items.BulletOfTripleTwoOne;
				break;
			case GunTypes.tripleLargeForward:
				bulletObj = Items.BulletOfTripleLargeForward;
				break;
			case GunTypes.tripleFanTwoOne:
				bulletObj = Items.BulletOfTripleFanTwoOne;
				break;
			case GunTypes.tripleForwardThreeShot:
				bulletObj = Items.BulletOfTripleForwardThreeShot;
				break;
			case GunTypes.fourthreeOne:
				bulletObj = Items.BulletOfFourthreeOne;
				break;
			case GunTypes.fourTileGun:
				bulletObj = Items.BulletOfFourTileGun;
				break;
			case GunTypes.fourTwoTwo:
				bulletObj = Items.BulletOfFourTwoTwo;
				break;
			case GunTypes.fourLargeForward:
				bulletObj = Items.BulletOfFourLargeForward;
				break;
			case GunTypes.fourFanTwoTwo:
				bulletObj = Items.BulletOfFourFanTwoTwo;
				break;
			case GunTypes.fourForwardThreeOne:
				bulletObj = Items.BulletOfFourForwardThreeOne;
				break;
			case GunTypes.five2same3equal:
				bulletObj = Items.BulletOfFive2same3equal;
				break;
			case GunTypes.five3same2same:
				bulletObj = Items.BulletOfFive3same2same;
				break;
			case GunTypes.five4fun1:
				bulletObj = Items.BulletOfFive4fun1;
				break;
			case GunTypes.fiveLargeEqualAngle:
				bulletObj = Items.BulletOfFiveLargeEqualAngle;
				break;
			case GunTypes.fiveForwardFourOne:
				bulletObj = Items.BulletOfFiveForwardFourOne;
				break;
			case GunTypes.fiveFanThreeTwo:
				bulletObj = Items.BulletOfFiveFanThreeTwo;
				break;
			case GunTypes.sixThreeEqual:
				bulletObj = Items.BulletOfSixThreeEqual;
				break;
			case GunTypes.six4same2same:
				bulletObj = Items.BulletOfSix4same2same;
				break;
			case GunTypes.six4fan2fan:
				bulletObj = Items.BulletOfSix4fan2fan;
				break;
			case GunTypes.sixLargeEqualAngle:
				bulletObj = Items.BulletOfSixLargeEqualAngle;
				break;
			case GunTypes.sixForwardFiveOne:
				bulletObj = Items.BulletOfSixForwardFiveOne;
				break;
			case GunTypes.sixFanFiveOne:
				bulletObj = Items.BulletOfSixFanFiveOne;
				break;
			case GunTypes.sixForwardThreeThree:
				bulletObj = Items.BulletOfSixForwardThreeThree;
				break;
			case GunTypes.sixFanThreeThree:
				bulletObj = Items.BulletOfSixFanThreeThree;
				break;
			default:
				bulletObj = Items.BulletOfDefaultGun;
				break;
		}
		// Stores the new gun's base values, then reapplies the current upgrade counts on top of
		// them.
		SaveDefaultValues();
	}

	public void SaveDefaultValues()
	{
		bulletObjNoUpgrade.bulletSize = bulletObj.bulletSize;
		bulletObjNoUpgrade.damage = bulletObj.damage;
		bulletObjNoUpgrade.fireTime = bulletObj.fireTime;
		bulletObjNoUpgrade.liveTime = bulletObj.liveTime;
		bulletObjNoUpgrade.moveSpeed = bulletObj.moveSpeed;
		bulletObjNoUpgrade.moveVector = bulletObj.moveVector;
		bulletObjNoUpgrade.speed = bulletObj.speed;
		SetNewGunValuesWithUpgrades();
	}

	public void SetNewGunValuesWithUpgrades()
	{
		// Move speed gets a growing bonus per upgrade: count 10 gives 10 × (0.08 + 0.015) = 0.95,
		// so 1.95 times the base.
		bulletObj.moveSpeed = bulletObjNoUpgrade.moveSpeed * (upMoveSpeedCount * (upMoveSpeedValue + upMoveSpeedCount * 0.0015f) + 1f);
		bulletObj.speed = bulletObjNoUpgrade.speed + upBulletSpeedCount * upBulletSpeedValue;
		bulletObj.damage = bulletObjNoUpgrade.damage + upDamageCount * upDamagaValue;
		// Each fire-time upgrade subtracts 0.03 s from the base cooldown.
		bulletObj.fireTime = bulletObjNoUpgrade.fireTime - upFireTimeCount * upFireTimeValue;
		// At full health the player stays full after max health changes; otherwise the same health
		// fraction is kept. Max health is 70 + (10 + 0.35n)n, so n = 2 gives 91.4.
		if(live >= maxLive)
		{
			live = maxLive = startLive + (upMaxLiveValue + upMaxHealthCount * 0.35f) * upMaxHealthCount;
		}
		else
		{
			float per = live / maxLive;
			maxLive = startLive + (upMaxLiveValue + upMaxHealthCount * 0.35f) * upMaxHealthCount;
			live = per * maxLive;
		}
		// Healing rate is 0.15 + (0.01 + 0.003n)n; n = 10 gives 0.55.
		healthGain = startHealtGain + (upHelathGainValue + upHealthGainCount * 0.003f) * upHealthGainCount;
	}

	public void RandomUpgrade()
	{
		// Spends every pending upgrade, counting only up to 60, on random stats. A pick for a stat
		// already at 10 steps i back and skips the usedUpGradeCount increment, so it is rerolled.
		if (level <= usedUpGradeCount || usedUpGradeCount >= 60)
		{
			return;
		}
		for (int i = usedUpGradeCount; i < ((level <= 60) ? level : 60); i++)
		{
			switch (UnityEngine.Random.Range(0, 6))
			{
			case 0:
				if (upMoveSpeedCount >= 10)
				{
					i--;
					continue;
				}
				upMoveSpeedCount++;
				break;
			case 1:
				if (upBulletSpeedCount >= 10)
				{
					i--;
					continue;
				}
				upBulletSpeedCount++;
				break;
			case 2:
				if (upFireTimeCount >= 10)
				{
					i--;
					continue;
				}
				upFireTimeCount++;
				break;
			case 3:
				if (upDamageCount >= 10)
				{
					i--;
					continue;
				}
				upDamageCount++;
				break;
			case 4:
				if (upHealthGainCount >= 10)
				{
					i--;
					continue;
				}
				upHealthGainCount++;
				break;
			case 5:
				if (upMaxHealthCount >= 10)
				{
					i--;
					continue;
				}
				upMaxHealthCount++;
				break;
			}
			usedUpGradeCount++;
		}
		SetNewGunValuesWithUpgrades();
	}

	public void Upgrade(int upgradeType)
	{
		// Spends one pending upgrade. Types 0 to 5 pick move speed, bullet speed, fire time,
		// damage, health gain and max health; any other value is still counted as spent.
		if (level <= usedUpGradeCount)
		{
			return;
		}
		switch (upgradeType)
		{
			case 0:
				upMoveSpeedCount++;
				break;
			case 1:
				upBulletSpeedCount++;
				break;
			case 2:
				upFireTimeCount++;
				break;
			case 3:
				upDamageCount++;
				break;
			case 4:
				upHealthGainCount++;
				break;
			case 5:
				upMaxHealthCount++;
				break;
		}
		usedUpGradeCount++;
		SetNewGunValuesWithUpgrades();
	}

	public void RandomGunUpgrade(int tileCount)
	{
		// For each tile count, family chooses between two ranges of GunTypes values. Integer
		// Random.Range excludes its upper bound, so tile count 2 yields 1 to 3. Other tile counts
		// keep the gun but still set doUpgrade.
		int family = UnityEngine.Random.Range(0, 2);
		switch (tileCount)
		{
			case 2:
				UpgradeGunType((GunTypes)UnityEngine.Random.Range(1, 4));
				break;
			case 3:
				if (family == 0)
				{
					UpgradeGunType((GunTypes)UnityEngine.Random.Range(5, 8));
				}
				else
				{
					UpgradeGunType((GunTypes)UnityEngine.Random.Range(18, 21));
				}
				break;
			case 4:
				if (family == 0)
				{
					UpgradeGunType((GunTypes)UnityEngine.Random.Range(8, 11));
				}
				else
				{
					UpgradeGunType((GunTypes)UnityEngine.Random.Range(21, 24));
				}
				break;
			case 5:
				if (family == 0)
				{
					UpgradeGunType((GunTypes)UnityEngine.Random.Range(11, 14));
				}
				else
				{
					UpgradeGunType((GunTypes)UnityEngine.Random.Range(24, 27));
				}
				break;
			case 6:
				if (family == 0)
				{
					UpgradeGunType((GunTypes)UnityEngine.Random.Range(15, 18));
				}
				else
				{
					UpgradeGunType((GunTypes)UnityEngine.Random.Range(27, 32));
				}
				break;
			default:
				break;
		}
		doUpgrade = true;
	}

	private void CalculateLevel()
	{
		// Once level is greater than the table's count, no further levels are gained.
		if(GameManager.instance.levelLimits.Count < level)
			return;
		int levelEndExp = 0;
		// Sums the limits of levels 1 to level, giving the experience that completes the current
		// level.
		for (int i = 0; i < level; i++)
		{
			levelEndExp += ((i < GameManager.instance.levelLimits.Count) ? GameManager.instance.levelLimits[i] : GameManager.instance.levelLimits[GameManager.instance.levelLimits.Count - 1]);
		}
		if (totalExp >= levelEndExp)
		{
			int oldLevel = level;
			level++;
			if (level - 1 < GameManager.instance.levelLimits.Count)
			{
				// A single large gain can cross several levels. With limits 10, 20, 30, level 1
				// and 35 experience: 35 ≥ 10 gives level 2; 35 ≥ 20 + 10 gives level 3; 35 < 30 +
				// 30 stops there.
				while (level - 1 < GameManager.instance.levelLimits.Count && totalExp >= GameManager.instance.levelLimits[level - 1] + levelEndExp)
				{
					levelEndExp += GameManager.instance.levelLimits[level - 1];
					level++;
				}
			}
			CheckGunUpgrade(oldLevel, level);
		}
	}

	private void CheckGunUpgrade(int oldLevel, int newLevel)
	{
		// During play, for the local player's own stats, crossing a threshold opens the matching
		// gun panel. In every other case a random gun is picked and all pending upgrades are
		// spent. The thresholds are tested from the lowest, and at most one is acted on per call.
		if (GameManager.instance.gameState == GameState.InGame && this == GameManager.instance.myPlayer.myStats)
		{
			if (oldLevel < Items.LevelToUpgrede2tile && newLevel >= Items.LevelToUpgrede2tile && newLevel < Items.LevelToUpgrede3tile)
			{
				GuiControl.instance.SetUpGuns2Panel(true);
			}
			else if (oldLevel < Items.LevelToUpgrede3tile && newLevel >= Items.LevelToUpgrede3tile)
			{
				GuiControl.instance.SetUpGuns3Panel(true);
			}
			else if (oldLevel < Items.LevelToUpgrede4tile && newLevel >= Items.LevelToUpgrede4tile)
			{
				GuiControl.instance.SetUpGuns4Panel(true);
			}
			else if (oldLevel < Items.LevelToUpgrede5tile && newLevel >= Items.LevelToUpgrede5tile)
			{
				GuiControl.instance.SetUpGuns5Panel(true);
			}
			else if (oldLevel < Items.LevelToUpgrede6tile && newLevel >= Items.LevelToUpgrede6tile)
			{
				GuiControl.instance.SetUpGuns6Panel(true);
			}
		}
		else
		{
			if (oldLevel < Items.LevelToUpgrede2tile && newLevel >= Items.LevelToUpgrede2tile)
			{
				RandomGunUpgrade(2);
			}
			else if (oldLevel < Items.LevelToUpgrede3tile && newLevel >= Items.LevelToUpgrede3tile)
			{
				RandomGunUpgrade(3);
			}
			else if (oldLevel < Items.LevelToUpgrede4tile && newLevel >= Items.LevelToUpgrede4tile)
			{
				RandomGunUpgrade(4);
			}
			else if (oldLevel < Items.LevelToUpgrede5tile && newLevel >= Items.LevelToUpgrede5tile)
			{
				RandomGunUpgrade(5);
			}
			else if (oldLevel < Items.LevelToUpgrede6tile && newLevel >= Items.LevelToUpgrede6tile)
			{
				RandomGunUpgrade(6);
			}
			RandomUpgrade();
		}
	}
}

/*
 * Runs the human-controlled player each frame. It reads the move and fire joysticks, applies a
 * decaying velocity inside a 0 to 49.5 square, turns the facing toward the fire direction at a
 * limited rate, and sets a bullet request on a cooldown that depends on level. Taking damage
 * flashes the sprite red and marks death at zero health. Earning experience updates PlayerStatics
 * first, then refreshes the upgrade panel and animates the level bar toward the new fraction.
 */
using System;
using UnityEngine;

public class PlayerControl : Player
{
	public PlayerControl()
	{
		TargetForward = 270f;
	}

	public override void MyUpdate()
	{
		if (isDead)
		{
			return;
		}
		// colorChangeTime counts down the red flash set by TakeDamage. Once it goes negative, the
		// sprite returns to white and the timer is parked at a large value so the reset doesn't
		// repeat every frame.
		if (colorChangeTime >= 0f)
		{
			colorChangeTime -= Time.deltaTime;
		}
		else if (colorChangeTime < 0f)
		{
			sprite.color = Color.white;
			colorChangeTime = 100000f;
		}
		fireTime -= Time.deltaTime;
		myStats.HealthGain();
		if (showLevelBarAnim)
		{
			// Moves the fill one unit per second toward targetLevelBarFill and snaps it once
			// within 0.05, so the per-frame step can't overshoot back and forth.
			GuiControl.instance.playerLevelProgressBar.fillAmount = GuiControl.instance.playerLevelProgressBar.fillAmount + ((GuiControl.instance.playerLevelProgressBar.fillAmount >= targetLevelBarFill) ? (-Time.deltaTime) : Time.deltaTime);
			if (Mathf.Abs(GuiControl.instance.playerLevelProgressBar.fillAmount - targetLevelBarFill) < 0.05f)
			{
				GuiControl.instance.playerLevelProgressBar.fillAmount = targetLevelBarFill;
				showLevelBarAnim = false;
			}
		}
		inputVectorForMove = MoveJoystick.direction;
		if (inputVectorForMove.sqrMagnitude > 0.001f)
		{
			forceVector = new Vector2(inputVectorForMove.x, inputVectorForMove.y);
			// The multiplier is 1.35 below level 45 and 1.33 from there on.
			forceVector *= ((myStats.level < 25) ? 1.35f : ((myStats.level < 45) ? 1.35f : 1.33f));
			inputVectorForMove *= 50f;
			AddToMoveVector(forceVector);
		}
		if (FireJoystick.isDown)
		{
			// The target facing is the fire joystick angle minus 90; the turning code below
			// rotates ForwardAngle toward it over time.
			RotateTowards(FireJoystick.angle - 90f);
			if (fireTime <= 0f)
			{
				TrySpawningBullet = true;
				lastFireTime = Time.time;
				// The cooldown is the gun's fireTime times 0.77 below level 25, 0.8 below 45, else
				// 0.85; a fireTime of 0.5 at level 30 gives 0.4 s. This method only sets
				// TrySpawningBullet and does not create the bullet.
				fireTime = myStats.bulletObj.fireTime * ((myStats.level < 25) ? 0.77f : ((myStats.level < 45) ? 0.8f : 0.85f));
			}
		}
		Position += MoveVector * Time.deltaTime;
		Position.x = Mathf.Clamp(Position.x, 0f, 49.5f);
		Position.y = Mathf.Clamp(Position.y, 0f, 49.5f);
		// MoveVector keeps 96% of itself each frame, so movement fades out after input stops.
		MoveVector *= MoveDecay;
		parallaxForce = Vector3.zero;
		// Each axis passes velocity to parallaxForce only while the position is more than 1 away
		// from the clamped edges, so the force is zero when the player is pressed against a
		// border.
		if (Position.x < 49f && Position.x > 1f)
		{
			parallaxForce.x = MoveVector.x;
		}
		if (Position.y < 49f && Position.y > 1f)
		{
			parallaxForce.y = MoveVector.y;
		}
		// Turns by the shortest signed difference from DeltaAngle, at most TurnRate (750) degrees
		// per second, then wraps into [0, 360). For example, from 350 toward 10 the delta is +20.
		if (ForwardAngle != mod(TargetForward, 360f))
		{
			float delta = Mathf.DeltaAngle(ForwardAngle, TargetForward);
			float step = Mathf.Min(Mathf.Abs(delta), TurnRate * Time.deltaTime) * Mathf.Sign(delta);
			ForwardAngle += step;
			ForwardAngle = mod(ForwardAngle, 360f);
		}
		if (ShootDelay > 0f)
		{
			ShootDelay -= Time.deltaTime;
		}
	}

	private float mod(float a, float b)
	{
		// Floored modulo, so negative inputs wrap to a non-negative result: mod(-90, 360) is 270,
		// where C#'s % would give -90.
		return a - b * Mathf.Floor(a / b);
	}

	public void RotateTowards(float target)
	{
		TargetForward = target;
	}

	public override void EarnExp(int earnedExp)
	{
		// Stats update first, so the panel and the bar read the new level.
		myStats.AddExp(earnedExp);
		SetUsableUpgrade();
		ShowLevelProgresAnim();
	}

	public override void TakeDamage(float damageToMe)
	{
		// Health is clamped at 0, and the player is marked dead once it reaches 0; the sprite
		// turns red for 0.05 s.
		myStats.live = Mathf.Max(myStats.live - damageToMe, 0f);
		if (myStats.live <= 0f)
		{
			isDead = true;
		}
		colorChangeTime = 0.05f;
		sprite.color = Color.red;
	}

	public void SetUsableUpgrade()
	{
		// Shows the count of unspent upgrades, level minus usedUpGradeCount; usedUpGradeCount
		// starts at 1, so level 3 shows "X 2". When level is at least 60 and more than 60 upgrades
		// are spent, the panel is hidden.
		if (myStats.level > myStats.usedUpGradeCount)
		{
			if (myStats.level >= 60 && myStats.usedUpGradeCount > 60)
			{
				GuiControl.instance.SetUpGradePanel(false);
				return;
			}
			GuiControl.instance.usableUpgradeTxt.text = "X " + (myStats.level - myStats.usedUpGradeCount).ToString();
			GuiControl.instance.SetUpGradePanel(true);
			return;
		}
		GuiControl.instance.SetUpGradePanel(false);
	}

	public void ShowLevelProgresAnim()
	{
		GuiControl.instance.playerLevelTxt.text = "Lvl. " + myStats.level.ToString();
		// levelEndExp sums the limits of levels 1..level and gives the experience needed to finish
		// the current level. levelStartExp subtracts the current level's span to get where that
		// level began.
		// Past the end of the table, the last limit repeats.
		int levelEndExp = 0;
		for (int i = 0; i < myStats.level; i++)
		{
			levelEndExp += ((i < GameManager.instance.levelLimits.Count) ? GameManager.instance.levelLimits[i] : GameManager.instance.levelLimits[GameManager.instance.levelLimits.Count - 1]);
		}
		int levelStartExp = levelEndExp - ((myStats.level - 1 < GameManager.instance.levelLimits.Count) ? GameManager.instance.levelLimits[myStats.level - 1] : GameManager.instance.levelLimits[GameManager.instance.levelLimits.Count - 1]);
		// Example: with limits 10, 20, at level 2 with 18 experience: levelEndExp = 30,
		// levelStartExp = 10, fill = (18 - 10) / 20 = 0.4.
		targetLevelBarFill = (float)(myStats.totalExp - levelStartExp) / GameManager.instance.levelLimits[(myStats.level < GameManager.instance.levelLimits.Count) ? (myStats.level - 1) : (GameManager.instance.levelLimits.Count - 1)];
		showLevelBarAnim = true;
	}

	public override void SetPlayerStartValues()
	{
		// Stats reset before the gun change, so the upgrade counts are already zero when
		// ChanegGunType reapplies upgrades.
		myStats.ResetPlayerStats();
		myStats.ChanegGunType(GunTypes.defaultGun);
		isDead = false;
		GuiControl.instance.playerLevelProgressBar.fillAmount = 0.01f;
		GuiControl.instance.playerLevelTxt.text = "Lvl. " + myStats.level.ToString();
		GuiControl.instance.SetUpgradeProgresBars();
	}

	public override bool IsPlayer()
	{
		return true;
	}

	public float MovementSpeed = 2f;

	public Transform tr1;

	public Transform tr2;

	public Transform tr3;

	private bool showLevelBarAnim;

	private float targetLevelBarFill;

	private Transform _mainCameraTransform;

	private Transform _transform;

	private Transform _weaponTransform;

	public BulletObj playerBulletObj = new BulletObj();

	private BulletObj playerBullerDefault = new BulletObj();

	private float TurnRate = 750f;

	private float MoveDecay = 0.96f;

	private Vector3 inputVectorForMove;

	private Vector2 forceVector;

	private float fireTime;

	private float colorChangeTime;

	private float lastFireTime;

	private int levelBeforeEarnEx;
}

/*
 * Holds the shared state of a controllable entity (position, velocity, facing, stats, sprite) and
 * the virtual hooks for per-frame update, damage, experience and reset. In this base class the
 * hooks do nothing and IsPlayer returns false; PlayerControl overrides them. The constructor
 * creates myStats, which AddToMoveVector and SetScale read.
 */
using UnityEngine;

public class Player
{
	public Player()
	{
		myStats = new PlayerStatics();
		isDead = false;
		bodyScale = 0.2f;
	}

	public virtual bool IsPlayer()
	{
		return false;
	}

	#region event
	public void AddToMoveVector(Vector2 newVector)
	{
		// Adds an impulse scaled by the current gun's moveSpeed, the frame time and a fixed 1.7;
		// PlayerControl.MyUpdate then integrates and decays MoveVector.
		MoveVector += newVector * myStats.bulletObj.moveSpeed * Time.deltaTime * 1.7f;
	}

	public void SetScale()
	{
		Vector3 baseSpriteScale = new Vector3(0.27f, 0.27f, 0.27f);
		float baseBodyScale = 0.2f;
		// The level thresholds in Items are tested in order, and the first one the level is below
		// picks the tier. For example, a level at or above LevelToUpgrede3tile but below
		// LevelToUpgrede4tile gives 1.2 times both the 0.27 sprite scale and the 0.2 body scale.
		if (myStats.level < Items.LevelToUpgrede2tile)
		{
			sprite.gameObject.transform.localScale = baseSpriteScale * 1f;
			bodyScale = baseBodyScale * 1f;
		}
		else if (myStats.level < Items.LevelToUpgrede3tile)
		{
			sprite.gameObject.transform.localScale = baseSpriteScale * 1.1f;
			bodyScale = baseBodyScale * 1.1f;
		}
		else if (myStats.level < Items.LevelToUpgrede4tile)
		{
			sprite.gameObject.transform.localScale = baseSpriteScale * 1.2f;
			bodyScale = baseBodyScale * 1.2f;
		}
		else if (myStats.level < Items.LevelToUpgrede5tile)
		{
			sprite.gameObject.transform.localScale = baseSpriteScale * 1.3f;
			bodyScale = baseBodyScale * 1.3f;
		}
		else if (myStats.level < Items.LevelToUpgrede6tile)
		{
			sprite.gameObject.transform.localScale = baseSpriteScale * 1.4f;
			bodyScale = baseBodyScale * 1.4f;
		}
		else
		{
			sprite.gameObject.transform.localScale = baseSpriteScale * 1.5f;
			bodyScale = baseBodyScale * 1.5f;
		}
	}

	public virtual void TakeDamage(float damageToMe)
	{
	}

	public virtual void EarnExp(int earnedExp)
	{
	}

	public virtual void MyUpdate()
	{
	}

	public virtual void SetPlayerStartValues()
	{
	}
	#endregion

	public Player target;

	public int LastHitID = -1;

	public Vector2 Position;

	public float bodyScale;

	public float ForwardAngle;

	public float TargetForward;

	public float ShootDelay;

	public bool IsShooting;

	public bool TrySpawningBullet;

	private static int OwnerIDCounter;

	public int OwnerID;

	public Vector2 MoveVector;

	public Vector2 shootVector;

	public PlayerStatics myStats;

	public bool isDead;

	public string Name;

	public SpriteRenderer sprite;

	public bool isRed;

	public Vector3 parallaxForce;

	public virtual void RestartEnemyTargeting(Vector2 playerPos)
	{
	}

	public virtual void IncreaseEnemyType(int level)
	{
	}
}

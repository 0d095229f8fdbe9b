/*
 * Keeps every shape and bullet in a 50 by 50 grid of cells, one list per cell at index y * 50 + x,
 * and runs their movement and collisions from those cells. Start fills the grid with randomly
 * placed shapes, and SpawnBullet adds each new bullet both to a cell and to a separate bullet
 * list. UpdateBullets moves bullets, re-files them between cells and tests each against the 3 by 3
 * block of cells around it. UpdatePlayerAndStaticInteraction and UpdateStaticToStaticInteraction
 * use the same block test for players and shapes. A destroyed shape is moved by RecycleObj to a
 * spot outside the camera bounds rather than deleted. Start must run before any other method,
 * since it creates the grid and bullet list and sets the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager : MonoBehaviour 
{
    /// <summary>
    /// Multiplier from degrees to radians, used by Rotate.
    /// </summary>
    private const float DegToRad = 0.017453292f;

    /// <summary>
    /// Set in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static PoolManager instance;

    /// <summary>
    /// Number of shapes of each kind that Start scatters over the grid; zero or a negative count
    /// spawns none of that kind.
    /// </summary>
    public int triangleCount = 0;
    public int squareCount = 0;
    public int hexagonCount = 0;

    /// <summary>
    /// 2500 cell lists, one per unit square of the 50 by 50 area, with cell (x, y) at index y * 50
    /// + x. Shapes and bullets share these lists and are told apart by type or isBullet.
    /// </summary>
    public List <StaticEnemy>[] map;
    /// <summary>
    /// Bullets in spawn order; each one is also in a cell of map, and UpdateBullets removes it from
    /// both when its lifetime ends.
    /// </summary>
    private List <StaticEnemy> bullets;

    void Start()
    {
        instance = this;
        map = new List<StaticEnemy>[2500];
        bullets = new List<StaticEnemy>();
        for(int i = 0; i < 2500; i ++)
        {
            map[i] = new List<StaticEnemy>();
        }

        for(int i = 0; i < triangleCount; i ++)
        {
            StaticEnemy se = new StaticEnemy();
            // Float Random.Range gives 0.5 to 49.5, so the truncated cell coordinate is 0 to 49
            // and the index 0 to 2499. Example: x = 12.7, y = 3.2 files the shape in cell 3 * 50 +
            // 12 = 162.
            se.x = Random.Range(0.5f, 49.5f);
            se.y = Random.Range(0.5f, 49.5f);
            se.scale = 0.18F;
            // The int overload of Random.Range yields a whole number from 0 to 359, passed
            // straight to Cos and Sin, which gives a unit-length direction.
            float angle = Random.Range(0, 360);
            se.moveVector.x = Mathf.Cos(angle);
            se.moveVector.y = Mathf.Sin(angle);
			se.health = 30F;
			se.type = StaticEnemyType.Triangle;
            map[((int)se.y) * 50 + (int)se.x].Add(se);
        }

        for(int i = 0; i < squareCount; i ++)
        {
            StaticEnemy se = new StaticEnemy();
            se.x = Random.Range(0.5f, 49.5f);
            se.y = Random.Range(0.5f, 49.5f);
            se.scale = 0.12F;
            float angle = Random.Range(0, 360);
            se.moveVector.x = Mathf.Cos(angle);
            se.moveVector.y = Mathf.Sin(angle);
			se.health = 10F;
			se.type = StaticEnemyType.Square;
            map[((int)se.y) * 50 + (int)se.x].Add(se);
        }

        for(int i = 0; i < hexagonCount; i ++)
        {
            StaticEnemy se = new StaticEnemy();
            se.x = Random.Range(0.5f, 49.5f);
            se.y = Random.Range(0.5f, 49.5f);
			se.scale = 0.299F;
            float angle = Random.Range(0, 360);
            se.moveVector.x = Mathf.Cos(angle);
            se.moveVector.y = Mathf.Sin(angle);
			se.health = 70F;
			se.type = StaticEnemyType.Hexagon;
            map[((int)se.y) * 50 + (int)se.x].Add(se);
        }
    }

    /// <summary>
    /// Appends the cell lists of the 3 by 3 block around the cell holding position, clamped at the
    /// grid edges, so a corner position adds 4 lists and an interior one 9. The appended lists are
    /// the live grid cells themselves, and nearbys is not cleared first.
    /// </summary>
    public void GetNearbyObjects(Vector2 position, List<List <StaticEnemy>> nearbys)
    {
        int _x = (int)position.x;
        int _y = (int)position.y;
        int minX = Mathf.Clamp(_x - 1, 0, 49);
        int maxX = Mathf.Clamp(_x + 1, 0, 49);
        int minY = Mathf.Clamp(_y - 1, 0, 49);
        int maxY = Mathf.Clamp(_y + 1, 0, 49);

        for(int j = minX; j <= maxX; j ++)
        {
            for(int k = minY; k <= maxY; k ++)
            {
                nearbys.Add(map[k * 50 + j]);
            }
        }
    }

    /// <summary>
    /// Moves each bullet one step, keeps its cell membership current, then tests it against shapes
    /// and against other owners' bullets in the surrounding 3 by 3 cells. Bullets whose lifetime is
    /// zero or less by the end of their turn leave both their cell and the bullet list.
    /// </summary>
    public void UpdateBullets()
    {
        for(int i = 0; i < bullets.Count; i ++)
        {
            StaticEnemy se = bullets[i];
			// Cell before moving, needed to tell whether the bullet changed cells.
			int preX = (int)se.x;
			int preY = (int)se.y;
            se.UpdateBullet();
			int _x = (int)se.x;
			int _y = (int)se.y; 
            /***screen size check***/
            if(_x <= -1 || _x >= 51 || _y <= -1 || _y >= 51)
            {
                // Casting truncates toward zero, so x = 51.2 gives 51 and ends the bullet, while x
                // = -0.7 gives 0 and keeps it alive. An ended bullet is still re-filed and tested
                // this step, then removed at the end.
                se.bulletLifeTime = 0F;
            }
            // Clamping keeps off-grid bullets in an edge cell, so the index stays valid and
            // matches the cell it was added to.
            _x = Mathf.Clamp(_x, 0, 49);
            _y = Mathf.Clamp(_y, 0, 49);
			preX = Mathf.Clamp(preX, 0, 49);
			preY = Mathf.Clamp(preY, 0, 49);
			// Re-file only when the cell changed; old and new coordinates are clamped alike, so
			// Remove finds the entry that SpawnBullet or an earlier step added.
			if (preX != _x || preY != _y) {
				map [preY * 50 + preX].Remove (se);
				map[_y * 50 + _x].Add (se);
			}

            int minX = Mathf.Clamp(_x - 1, 0, 49);
            int maxX = Mathf.Clamp(_x + 1, 0, 49);
            int minY = Mathf.Clamp(_y - 1, 0, 49);
            int maxY = Mathf.Clamp(_y + 1, 0, 49);
            for(int j = minX; j <= maxX; j ++)
            {
                for(int k = minY; k <= maxY; k ++)
                {
                    List <StaticEnemy> objs = map[k * 50 + j];
                    for(int a = 0; a < objs.Count; a ++)
                    {
                        StaticEnemy se2 = objs[a];
						// Circles overlap when the squared centre distance is below the squared
						// sum of scales, which avoids a square root. Example: scales 0.18 and 0.1
						// give r = 0.28, so centres 0.2 apart collide, since 0.04 < 0.0784.
						if(se2.type == StaticEnemyType.Triangle || 
							se2.type == StaticEnemyType.Square ||
							se2.type == StaticEnemyType.Hexagon ||
							se2.type == StaticEnemyType.Pentagon)
		                 {
							float ax = se2.x - se.x;
							float ay = se2.y - se.y;
							float r = se2.scale + se.scale;

							
							// The lifetime check lets a bullet hit only one shape, because the
							// first hit sets it to 0.
							if((ax * ax) + (ay * ay) < (r * r) && se.bulletLifeTime > 0F)
							{
								se.bulletLifeTime = 0F;
								se2.TakeDamage(se.damage);
								if(se2.health <= 0)
								{
									GiveExp(se.ownerID, se2.type);
									RecycleObj(se2);                                        
									// RecycleObj removed se2 from this cell list, shifting later
									// entries down; stepping a back keeps the next entry from
									// being skipped.
									a--;
								}
							}
		                 }
		                else if(se2.isBullet && se.ownerID != se2.ownerID)
		                {
							float ax = se2.x - se.x;
							float ay = se2.y - se.y;
							float r = se2.scale + se.scale;
							   
							// Only two live bullets of different owners trade damage.
							if((ax * ax) + (ay * ay) < (r * r) && se2.bulletLifeTime > 0.0f && se.bulletLifeTime > 0.0f)
							{
								// The smaller damage is subtracted from the larger and the weaker
								// bullet ends, or both end when equal. Example: 10 against 4
								// leaves the first at 6 and ends the second.
								if(se.damage > se2.damage)
								{
									se.damage -= se2.damage;
									se2.bulletLifeTime = 0;
								}
								else if(se.damage < se2.damage)
								{
									se2.damage -= se.damage;
									se.bulletLifeTime = 0;
								}
								else
								{
									se.bulletLifeTime = 0;
									se2.bulletLifeTime = 0;
								}
						   }
		                }
                    }
                }
            }
            // Removal waits until after the neighbour scan, and uses the clamped cell it was filed
            // in. i-- makes up for RemoveAt shifting later bullets down.
            if(se.bulletLifeTime <= 0F)
			{
				map[_y * 50 + _x].Remove(se);
                bullets.RemoveAt(i);
                i--;
			}
        }
    }


	/// <summary>
	/// Awards the owner the experience value of the shape type; an unknown owner or a non-shape
	/// type awards nothing.
	/// </summary>
	private void GiveExp(int ownerID, StaticEnemyType type)
	{
		Player defeatedBy = GameManager.instance.GetPlayerWithID (ownerID);
		if (defeatedBy != null) {
			switch (type) {
			case StaticEnemyType.Hexagon:
				defeatedBy.EarnExp (Items.HexagonExp);
				break;
			case StaticEnemyType.Pentagon:
				defeatedBy.EarnExp (Items.PentagonExp);
				break;
			case StaticEnemyType.Triangle:
				defeatedBy.EarnExp (Items.TriangeExp);
				break;
			case StaticEnemyType.Square:
				defeatedBy.EarnExp (Items.SquareExp);
				break;
			}
		}
	}

	/// <summary>
	/// Contact damage a shape deals to a player: its type's max health divided by 20, and 0 for any
	/// type that is not a shape.
	/// </summary>
	private float ShapeBodyDamage(StaticEnemy se)
	{
		if (se.type == StaticEnemyType.Triangle) {
			return Items.TriangeMaxHeath / 20;
		} else if (se.type == StaticEnemyType.Square) {
			return Items.SquareMaxHeath / 20;
		} else if (se.type == StaticEnemyType.Hexagon) {
			return Items.HexagonMaxHeath / 20;
		} else if (se.type == StaticEnemyType.Pentagon) {
			return Items.PentagonMaxHeath / 20;
		}
		return 0F;
	}

	/// <summary>
	/// Takes the shape out of its current cell and asks GameManager for positions until one falls
	/// outside the camera rectangle. It then files the shape in the new cell and restores full
	/// health for triangle, square and hexagon. The shape's moveVector is left as it was.
	/// </summary>
	private void RecycleObj(StaticEnemy se)
	{
		map[(int)se.y * 50 + (int)se.x].Remove(se);
		// A candidate counts once it is outside the camera bounds on at least one axis, so the
		// shape never reappears on screen.
		bool isNotVisible = true;
		Vector2 newPosition;
		do{
			newPosition = GameManager.instance.GetUniquePosition();
			if (newPosition.x < GameManager.instance.minXForCamera ||
			    newPosition.x > GameManager.instance.maxXForCamera ||
			    newPosition.y < GameManager.instance.minYForCamera ||
			    newPosition.y > GameManager.instance.maxYForCamera)
			{
				isNotVisible = false;
			}
		}while(isNotVisible);
		se.x = newPosition.x;
		se.y = newPosition.y;
		map[(int)se.y * 50 + (int)se.x].Add(se);
		
		if (se.type == StaticEnemyType.Triangle) {
			se.health = Items.TriangeMaxHeath;
		} else if (se.type == StaticEnemyType.Square) {
			se.health = Items.SquareMaxHeath;
		} else if (se.type == StaticEnemyType.Hexagon) {
			se.health = Items.HexagonMaxHeath;
		}
	}

	/// <summary>
	/// Creates one bullet per shot point of the gun, placed at the player plus that shot point
	/// rotated by the player's forward angle. It aims along the fire joystick when IsPlayer is
	/// true, otherwise toward the target, and rotates that aim by the shot point's own angle.
	/// </summary>
	public void SpawnBullet(Player player, GunTypes gun)
	{
		// A shooter for which IsPlayer is false and that has no target is skipped, since its aim
		// is taken from target.Position below.
		if (!player.IsPlayer () && player.target == null) {
			return;
		}
        RelativeShotPoints shotPoints = GetShotPoints (gun);
		Vector2 pos = player.Position;
        for (int i = 0; i < shotPoints.shotPoints.Count; i++)
		{
            StaticEnemy se = new StaticEnemy(player);
            se.scale = player.myStats.bulletObj.bulletSize * 0.1F;
            // Bullet types 1 to 3 map to Bullet, Bullet2 and Bullet3; any other value, including
            // 0, gives Bullet4.
            int bt = player.myStats.bulletObj.bulletType;
            if (bt == 1)
            {
				se.type = StaticEnemyType.Bullet;
            }
            else if (bt == 2)
            {
				se.type = StaticEnemyType.Bullet2;
            }
            else if (bt == 3)
            {
				se.type = StaticEnemyType.Bullet3;
            }
            else
            {
				se.type = StaticEnemyType.Bullet4;
            }
            Vector2 pos2 = Rotate(shotPoints.shotPoints[i], player.ForwardAngle);

			se.x = pos.x + pos2.x;
			se.y = pos.y + pos2.y;
			if (player.IsPlayer()) {
				se.moveVector = Rotate (FireJoystick.direction, shotPoints.shotAngles[i]);
			} else {
                se.moveVector = Rotate (player.target.Position - player.Position, shotPoints.shotAngles [i]);
			}
			// Normalizing first makes speed independent of joystick deflection or target distance.
			se.moveVector.Normalize ();
            se.moveVector *= player.myStats.bulletObj.speed;
            if (GameManager.instance.gameState == GameState.InGame) {                
				// The factor depends on GameManager's myPlayer level, not the shooter's. Example:
				// level 30 gives 1.3, so speed 5 becomes 6.5, and 7.15 after the 1.1 below.
				se.moveVector *= GameManager.instance.myPlayer.myStats.level < 25 ? 1.35F : GameManager.instance.myPlayer.myStats.level < 45 ? 1.3F : 1.25f;
			}
			if (player.IsPlayer ()) {
				se.moveVector *= 1.1F;
			}
			se.ownerID = player.OwnerID;
            se.bulletLifeTime = player.myStats.bulletObj.liveTime;
            se.damage = player.myStats.bulletObj.damage;
			se.bulletSpawnTime = Time.time;
			// Clamped the same way UpdateBullets clamps, so the bullet's first cell change removes
			// it from this very list.
			int _x = Mathf.Clamp((int)se.x, 0, 49);
			int _y = Mathf.Clamp((int)se.y, 0, 49);
			map[ _y * 50 + _x].Add(se);
			bullets.Add(se);
		}
	}

	/// <summary>
	/// Counter-clockwise rotation in the XY plane; the result's z is 0.
	/// </summary>
	private Vector3 Rotate(Vector3 v, float degrees) {
		return RotateRadians(v, degrees * DegToRad);
	}
	
	private Vector3 RotateRadians(Vector3 v, float radians) {
		float ca = Mathf.Cos(radians);
		float sa = Mathf.Sin(radians);
		return new Vector3(ca * v.x - sa * v.y, sa * v.x + ca * v.y);
	}

	/// <summary>
	/// Maps each gun type to its shot pattern; unlisted values fall back to the default gun
	/// pattern.
	/// </summary>
	private RelativeShotPoints GetShotPoints(GunTypes gun)
	{
		switch (gun) 
		{
		case GunTypes.defaultGun:
			return ShotPoints.RelativeOfDefaultGun;
		case GunTypes.largeFrontGun:
			return ShotPoints.RelativeOfLargeFrontGun;
		case GunTypes.twoTileGun:
			return ShotPoints.RelativeOfTwoTileGun;
		case GunTypes.cifteGr1:
			return ShotPoints.RelativeOfcifteGr1;
		case GunTypes.longThinGun:
			return ShotPoints.RelativeOflongThinGun;
		case GunTypes.tripleOneSide:
			return ShotPoints.RelativeOfTripleOneSide;
		case GunTypes.tripleEqualAngle:
			return ShotPoints.RelativeOfTripleEqualAngle;
		case GunTypes.tripleTwoOne:
			return ShotPoints.RelativeOfTripleTwoOne;
		case GunTypes.tripleFanTwoOne:
			return ShotPoints.RelativeOfTripleFanTwoOne;
		case GunTypes.tripleLargeForward:
			return ShotPoints.RelativeOfTripleLargeForward;
		case GunTypes.tripleForwardThreeShot:
			return ShotPoints.RelativeOfTripleForwardThreeShot;
		case GunTypes.fourTileGun:
			return ShotPoints.RelativeOfFourTileGun;
		case GunTypes.fourTwoTwo:
			return ShotPoints.RelativeOfFourTwoTwo;
		case GunTypes.fourthreeOne:
			return ShotPoints.RelativeOfFourthreeOne;
		case GunTypes.fourLargeForward:
			return ShotPoints.RelativeOfFourLargeForward;
		case GunTypes.fourForwardThreeOne:
			return ShotPoints.RelativeOfFourForwardThreeOne;
		case GunTypes.fourFanTwoTwo:
			return ShotPoints.RelativeOfFourFanTwoTwo;
		case GunTypes.five2same3equal:
			return ShotPoints.RelativeOfFive2same3equal;
		case GunTypes.five3same2same:
			return ShotPoints.RelativeOfFive3same2same;
		case GunTypes.five4fun1:
			return ShotPoints.RelativeOfFive4fun1;
		case GunTypes.fiveLargeEqualAngle:
			return ShotPoints.RelativeOfFiveLargeEqualAngle;
		case GunTypes.fiveForwardFourOne:
			return ShotPoints.RelativeOfFiveForwardFourOne;
		case GunTypes.fiveFanThreeTwo:
			return ShotPoints.RelativeOfFiveFanThreeTwo;
		case GunTypes.sixThreeEqual:
			return ShotPoints.RelativeOfSixThreeEqual;
		case GunTypes.six4same2same:
			return ShotPoints.RelativeOfSix4same2same;
		case GunTypes.six4fan2fan:
			return ShotPoints.RelativeOfSix4fan2fan;
		case GunTypes.sixLargeEqualAngle:
			return ShotPoints.RelativeOfSixLargeEqualAngle;
		case GunTypes.sixForwardThreeThree:
			return ShotPoints.RelativeOfSixForwardThreeThree;
		case GunTypes.sixFanThreeThree:
			return ShotPoints.RelativeOfSixFanThreeThree;
		case GunTypes.sixForwardFiveOne:
			return ShotPoints.RelativeOfSixForwardFiveOne;
		case GunTypes.sixFanFiveOne:
			return ShotPoints.RelativeOfSixFanFiveOne;
		}

		return ShotPoints.RelativeOfDefaultGun;
	}


    /// <summary>
    /// For each player, tests the shapes and bullets in the 3 by 3 cells around the player's
    /// position. Touching a shape damages both sides and pushes them apart. When the shape's health
    /// drops to zero or below, it gives the player experience and is recycled. A bullet from
    /// another owner inside the player's radius records its owner as LastHitID, deals its damage
    /// and ends.
    /// </summary>
    public void UpdatePlayerAndStaticInteraction(List <Player> players)
    {
        for(int i = 0; i < players.Count; i ++)
        {
            Player player = players[i];

            float x_ = player.Position.x;
			float y_ = player.Position.y; 
			float playerSize = player.bodyScale;
			
			int minX = Mathf.Clamp((int)x_ - 1, 0, 49);
			int maxX = Mathf.Clamp((int)x_ + 1, 0, 49);
			int minY = Mathf.Clamp((int)y_ - 1, 0, 49);
			int maxY = Mathf.Clamp((int)y_ + 1, 0, 49);
			
			for(int j = minX; j <= maxX; j ++)
			{
				for(int k = minY; k <= maxY; k ++)
				{
					List <StaticEnemy> objs = map[k * 50 + j];
					for(int a = 0; a < objs.Count; a ++)
					{
						StaticEnemy se = objs[a];
						float x = se.x - x_;
						float y = se.y - y_;

						if(se.type == StaticEnemyType.Triangle || 
						   se.type == StaticEnemyType.Square ||
						   se.type == StaticEnemyType.Hexagon ||
						   se.type == StaticEnemyType.Pentagon)
						{
							float radius = playerSize + se.scale;
                            if ((x * x) + (y * y) < radius * radius)
                            {
                                // The shape takes the player's bullet damage stat as body damage,
                                // and the player takes ShapeBodyDamage.
                                se.TakeDamage(player.myStats.bulletObj.damage);
								player.TakeDamage(ShapeBodyDamage(se));
                                // The offset points from player to shape, so the shape is pushed
                                // with 3 times this force and the player the opposite way with 15
                                // times. Example: offset (0.2, 0) and player speed 1 give (0.5,
                                // 0), so the shape gains (1.5, 0) and the player (-7.5, 0).
                                Vector2 forceAmount = new Vector2(x, y) * (1.5F + player.MoveVector.magnitude);
                                se.moveVector += forceAmount * 3F;
                                player.AddToMoveVector (Vector2.zero - forceAmount * 15F);
                                if(se.health <= 0)
                                {
									GiveExp(player.OwnerID, se.type);
                                    RecycleObj(se);
                                    // Steps back because RecycleObj removed this entry from objs.
                                    a--;
                                }
                            }

						}
						else if(se.isBullet && se.ownerID != player.OwnerID)
						{
							float radius = playerSize + se.scale;
							if ((x * x) + (y * y) < radius * radius && se.bulletLifeTime > 0F)
							{
								player.LastHitID = se.ownerID;
                                player.TakeDamage(se.damage);
								// A kill gives the shooter 75 experience per level of the killed
								// player, e.g. 600 for level 8, and shows the victim's name when
								// the shooter's IsPlayer is true.
								if(player.myStats.live <= 0f)
								{
                                    Player p = GameManager.instance.GetPlayerWithID(se.ownerID);
									if(p != null)
									{
										p.EarnExp(player.myStats.level * 75);
										if(p.IsPlayer())
										{
											GuiControl.instance.SetMessageText (player.Name);
										}
									}
								}
								// Ending the bullet keeps it from hitting again before
								// UpdateBullets drops it.
								se.bulletLifeTime = 0F;
							}
						}
					}
				}
			}
        }
    }

    /// <summary>
    /// Moves every shape in the cells covering the given rectangle, whose bounds are truncated and
    /// clamped to the grid. Shapes that change cell are re-filed, and overlapping shapes are pushed
    /// apart by their centre offset. Bullets are skipped both as movers and as obstacles.
    /// </summary>
    public void UpdateStaticToStaticInteraction(float _minX, float _maxX, float _minY, float _maxY)
    {
        int minX = Mathf.Clamp((int)_minX, 0, 49);
		int maxX = Mathf.Clamp((int)_maxX, 0, 49);
		int minY = Mathf.Clamp((int)_minY, 0, 49);
		int maxY = Mathf.Clamp((int)_maxY, 0, 49);
		
		for(int j = minX; j <= maxX; j ++)
		{
			for(int k = minY; k <= maxY; k ++)
			{
				List <StaticEnemy> objs = map[k * 50 + j];
				for(int a = 0; a < objs.Count; a ++)
				{
					StaticEnemy se = objs[a];
                    if(!se.isBullet)
                    {
						
                        se.UpdateShapes();
						// A shape that left cell (j, k) moves to its new list, and a-- keeps the
						// entry that slid into its slot from being skipped.
						if ((int)se.x != j || (int)se.y != k) {
							objs.Remove (se);
							map[((int)se.y) * 50 + (int)se.x].Add (se);
							a--;
						}
                        int minX_ = Mathf.Clamp((int)se.x - 1, 0, 49);
                        int maxX_ = Mathf.Clamp((int)se.x + 1, 0, 49);
                        int minY_ = Mathf.Clamp((int)se.y - 1, 0, 49);
                        int maxY_ = Mathf.Clamp((int)se.y + 1, 0, 49);

                        for(int j_ = minX_; j_ <= maxX_; j_ ++)
                        {
                            for(int k_ = minY_; k_ <= maxY_; k_ ++)
                            {
                                List <StaticEnemy> objs_ = map[k_ * 50 + j_];
                                for(int a_ = 0; a_ < objs_.Count; a_ ++)
                                {
                                    StaticEnemy se2 = objs_[a_];
                                    if(!se2.isBullet && se != se2)
                                    {
                                         float x = se2.x - se.x;
                                         float y = se2.y - se.y;
                                         float radius = se.scale + se2.scale;
                                         
                                         if((x * x) + (y * y) < radius * radius)
                                         {
                                             // Equal and opposite pushes move each shape away from
                                             // the other. If se2 is also in the rectangle, it
                                             // meets se again on its own turn and the pair is
                                             // pushed again.
                                             Vector2 forceAmount = new Vector2(x, y);
                                             se.moveVector -= forceAmount;
                                             se2.moveVector += forceAmount;
                                         }
                                    }
                                }
                            }
                        }
                    }
				}
			}
		}
    }
}

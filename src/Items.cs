/*
 * Central store of game constants and saved settings. The bool and int properties read and write
 * PlayerPrefs keys. The gun properties build a fresh BulletObj with fixed tuning on each call, and
 * the shape properties do the same for StaticEnemyObj. The remaining getters return constant
 * health, experience and level thresholds. Because new objects are returned, a caller may change
 * the one it gets without affecting later reads.
 */
using UnityEngine;

public class Items {
    public static bool IsNoAds
    {
        get{
            // Stored as 0 or 1. Any nonzero value reads as true, and a missing key reads as false.
            if(PlayerPrefs.GetInt("isnoads",0)==0)
                return false;
            else
                return true;
        }

        set{
            if(value==false)
                PlayerPrefs.SetInt("isnoads",0);
            else
                PlayerPrefs.SetInt("isnoads",1);
        }
    }

    public static int LastLevel
    {
        get{
            // A missing key reads as 0.
            return PlayerPrefs.GetInt ("lastLevel",0);
        }

        set{
            PlayerPrefs.SetInt ("lastLevel",value);
        }
    }

    #region Defaults
    //Default 3
    public static BulletObj BulletOfDefaultGun
    {
        get{
            // The arguments are speed, damage, liveTime, move vector, fireTime, bulletSize,
            // moveSpeed and bulletType. The number in each comment above matches the bulletType
            // argument. EnemyControl reloads its shot timer from fireTime, so a larger value fires
            // less often.
            return new BulletObj(2.85f,8f,4.2f,Vector3.zero,0.675f,1f,2.5f,3);
        }
    }

	//Static placed 4
	public static BulletObj BulletOfLargeFrontGun
	{
		get{
            return new BulletObj(2.25f,10.5f,3f,Vector3.zero,0.525f,1.3f,2.3f,4);
		}
	}

    //Dynamic placed 2
	public static BulletObj BulletOfTwoTileGun
	{
		get{
            // Type 2 entries use fire intervals between 0.7 and 0.85 s.
            return new BulletObj(3.5f,8.5f,2.5f,Vector3.zero,0.75f,1.2f,2.3f,2);
		}
	}

    //Cifte 1
    public static BulletObj BulletOfcifteGr1
    {
        get{
            // Every type 1 entry in this region uses speed 5 and a 1.05 s interval, the slowest
            // firing here. They differ only in damage, lifetime, size and moveSpeed.
            return new BulletObj(5f,11f,2.4f,Vector3.zero,1.05f,1.3f,2.3f,1);
        }
    }


    //Long Thin 4
    public static BulletObj BulletOflongThinGun
    {
        get{
            // The highest damage in this region, 18 per bullet.
            return new BulletObj(3.6f,18f,3f,Vector3.zero,0.7f,1.1f,2f,4);
        }
    }

    //Triple Tek yan 2
    public static BulletObj BulletOfTripleOneSide
    {
        get{
            return new BulletObj(3.5f,8.5f,1.9f,Vector3.zero,0.78f,1.1f,2.1f,2);
        }
    }

    //Triple Random fan 2
    public static BulletObj BulletOfTripleFanTwoOne
    {
        get{
            return new BulletObj(3.5f,10.0f,1.9f,Vector3.zero,0.7f,1.2f,2.1f,2);
        }
    }


    //Triple Equal Angle 4
    public static BulletObj BulletOfTripleEqualAngle
    {
        get{
            // Holds the same values as BulletOfTripleLargeForward.
            return new BulletObj(2f,7.5f,2.2f,Vector3.zero,0.525f,1.3f,2.15f,4);
        }
    }

    //Triple Large Forward 4
    public static BulletObj BulletOfTripleLargeForward
    {
        get{
            return new BulletObj(2f,7.5f,2.2f,Vector3.zero,0.525f,1.3f,2.15f,4);
        }
    }

    //Triple Two-One 1
    public static BulletObj BulletOfTripleTwoOne
    {
        get{
            return new BulletObj(5f,9f,1.8f,Vector3.zero,1.05f,1.3f,2.1f,1);
        }
    }

    //Triple Forward Three Shot 1
    public static BulletObj BulletOfTripleForwardThreeShot
    {
        get{
            return new BulletObj(5f,7f,1.8f,Vector3.zero,1.05f,1.2f,2.1f,1);
        }
    }

    //FourTile 4 
    public static BulletObj BulletOfFourTileGun
    {
        get{
            // Type 4 entries use the shortest intervals, from 0.525 to 0.7 s.
            return new BulletObj(1.9f,7.5f,2f,Vector3.zero,0.55f,1.25f,2f,4);
        }
    }

    //FourTile Forward 4
    public static BulletObj BulletOfFourLargeForward
    {
        get{
             // Holds the same values as BulletOfFive2same3equal.
             return new BulletObj(1.9f,7.5f,2f,Vector3.zero,0.6f,1.25f,2f,4);
        }
    }

    //FourTile Two-Two 1
    public static BulletObj BulletOfFourTwoTwo
    {
        get{
            return new BulletObj(5f,8.5f,1.6f,Vector3.zero,1.05f,1.3f,1.95f,1);
        }
    }

    //Four Tile Forward Three-One 1
    public static BulletObj BulletOfFourForwardThreeOne
    {
        get{
            return new BulletObj(5f,7f,1.6f,Vector3.zero,1.05f,1.2f,1.95f,1);
        }
    }

    //Four Three - One 2
    public static BulletObj BulletOfFourthreeOne
    {
        get{
            return new BulletObj(3.3f,8.5f,1.7f,Vector3.zero,0.8f,1.1f,1.95f,2);
        }
    }

    //Four Random Fan Two-Two 2
    public static BulletObj BulletOfFourFanTwoTwo
    {
        get{
            return new BulletObj(3.3f,10.0f,1.7f,Vector3.zero,0.7f,1.2f,1.95f,2);
        }
    }

    //Five Two-Same-Three Equal Angle  4
    public static BulletObj BulletOfFive2same3equal
    {
        get{
            return new BulletObj(1.9f,7.5f,2f,Vector3.zero,0.6f,1.25f,2f,4);
        }
    }

    //Five Large Equal Angle 4
    public static BulletObj BulletOfFiveLargeEqualAngle
    {
        get{
            // Shares the largest bulletSize here, 1.6, with BulletOfSixLargeEqualAngle.
            return new BulletObj(1.9f,10f,2f,Vector3.zero,0.55f,1.6f,2f,4);
        }
    }


    //Five Three-Same-Two-Same 1
    public static BulletObj BulletOfFive3same2same
    {
        get{
            return new BulletObj(5f,8f,1.6f,Vector3.zero,1.05f,1.3f,1.95f,1);
        }
    }

    //Five Forward Four-One 1
    public static BulletObj BulletOfFiveForwardFourOne
    {
        get{
            return new BulletObj(5f,7f,1.6f,Vector3.zero,1.05f,1.2f,1.95f,1);
        }
    }

    //Five Four-Fun-One 2
    public static BulletObj BulletOfFive4fun1
    {
        get{
            return new BulletObj(3.3f,8.5f,1.7f,Vector3.zero,0.825f,1.1f,1.95f,2);
        }
    }

    //Five Fan Three-Two 2
    public static BulletObj BulletOfFiveFanThreeTwo
    {
        get{
            return new BulletObj(3.3f,10.0f,1.7f,Vector3.zero,0.74f,1.2f,1.95f,2);
        }
    }

 //Six All Three-Equal Angle 4
    public static BulletObj BulletOfSixThreeEqual
    {
        get{
            // moveSpeed falls from 2.5 for the default gun to 1.9–1.95 for the six-tile guns.
            return new BulletObj(1.9f,7.5f,2f,Vector3.zero,0.6f,1.25f,1.95f,4);
        }
    }

    //Six Large Equal Angle 4
    public static BulletObj BulletOfSixLargeEqualAngle
    {
        get{
            return new BulletObj(1.9f,10f,2f,Vector3.zero,0.55f,1.6f,1.95f,4);
        }
    }

    //Six 4-same-2-same 1
    public static BulletObj BulletOfSix4same2same
    {
        get{
            return new BulletObj(5f,7f,1.6f,Vector3.zero,1.05f,1.2f,1.9f,1);
        }
    }

    //Six Forward Three-Threet 1
    public static BulletObj BulletOfSixForwardThreeThree
    {
        get{
            return new BulletObj(5f,8f,1.6f,Vector3.zero,1.05f,1.3f,1.9f,1);
        }
    }

    //Six Forward Five-One 1
    public static BulletObj BulletOfSixForwardFiveOne
    {
        get{
            return new BulletObj(5f,6f,1.6f,Vector3.zero,1.05f,1.1f,1.9f,1);
        }
    }

    //Six 4-fun-2-fun 2
    public static BulletObj BulletOfSix4fan2fan
    {
        get{
            return new BulletObj(3.3f,8.5f,1.7f,Vector3.zero,0.825f,1.15f,1.9f,2);
        }
    }

    //Six Fan Three-Threet 2
    public static BulletObj BulletOfSixFanThreeThree
    {
        get{
            return new BulletObj(3.3f,10.0f,1.7f,Vector3.zero,0.75f,1.25f,1.9f,2);
        }
    }

    //Six Fan-Five-One 2
    public static BulletObj BulletOfSixFanFiveOne
    {
        get{
            return new BulletObj(3.3f,8f,1.7f,Vector3.zero,0.85f,1.05f,1.9f,2);
        }
    }
   #endregion


    #region Statics
    public static StaticEnemyObj SeTriange
    {
        get{
            // The arguments are live, reScore and reHealth, and all four shapes pass 0 for
            // reHealth.
            return new StaticEnemyObj(30f,45,0);
        }
    }

    public static StaticEnemyObj SeSquare
    {
        get{
            return new StaticEnemyObj(10f,10,0);
        }
    }

    public static StaticEnemyObj SePentagon
    {
        get{
            return new StaticEnemyObj(45f,80,0);
        }
    }

    public static StaticEnemyObj SeHexagon
    {
        get{
            return new StaticEnemyObj(70f,140,0);
        }
    }

    /// <summary>
    /// A fixed value, set apart from the live passed to the shapes above.
    /// </summary>
    public static int TriangeMaxHeath{
        get{
            return 23;
        }
    }

    public static int SquareMaxHeath{
        get{
            return 9;
        }
    }

    public static int PentagonMaxHeath{
        get{
            return 35;
        }
    }

    public static int HexagonMaxHeath{
        get{
            return 65;
        }
    }

    public static int TriangeExp{
        // These constants are kept separate from the reScore values given to the shapes above.
        get{
            return 45;
        }
    }

    public static int SquareExp{
        get{
            return 10;
        }
    }

    public static int PentagonExp{
        get{
            return 75;
        }
    }

    public static int HexagonExp{
        get{
            return 140;
        }
    }

    #endregion

    //Level To Upgrede
    public static int LevelToUpgrede2tile
    {
        // Constant thresholds that rise 10, 25, 45, 60, 80 across the five properties.
        get{
            return 10;
        }
    }

    public static int LevelToUpgrede3tile
    {
        get{
            return 25;
        }
    }

    public static int LevelToUpgrede4tile
    {
        get{
            return 45;
        }
    }

    public static int LevelToUpgrede5tile
    {
        get{
            return 60;
        }
    }

    public static int LevelToUpgrede6tile
    {
        get{
            return 80;
        }
    }

    public static string lastUsedName
    {
        get{
            // Falls back to a fixed default name when none has been saved.
            return PlayerPrefs.GetString("playerName","Ion");
        }
        set{
            PlayerPrefs.SetString("playerName",value);
        }
    }

    public static int HighScore
    {
        get{
            // The setter overwrites without comparing, so callers must check that a score is
            // higher before assigning it.
            return PlayerPrefs.GetInt ("highScore",0);
        }
        set{
            PlayerPrefs.SetInt ("highScore",value);
        }
    }

    public static int startingLevel
    {
        get{
            // Defaults to 1 rather than 0 when the key is unset.
            return PlayerPrefs.GetInt ("startingLevel",1);
        }
        set{
            PlayerPrefs.SetInt ("startingLevel",value);
        }
    }

    public static bool NotificationPermitionAsked
    {
        get{
            // Uses the same 0/1 encoding as IsNoAds.
            if(PlayerPrefs.GetInt("NotificationPermitionAsked",0)==0)
                return false;
            else
                return true;
        }

        set{
            if(value==true)
               PlayerPrefs.SetInt("NotificationPermitionAsked",1);
            else
                PlayerPrefs.SetInt("NotificationPermitionAsked",0);
        }
    }
}

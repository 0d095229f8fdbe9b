/*
 * Runs the match on a 50 by 50 world: one human Player and enemyCount AI Players, plus the bullets
 * and shapes kept by PoolManager. Awake sets the singleton, and Start builds the render pools,
 * reads the per-level experience limits and spawns the AIs. StartGame adds the human for the first
 * round, GameOver removes it, and ReStartGame or GameStartWithReward bring it back. Each Update
 * moves everyone, pushes overlapping players apart, runs PoolManager's interactions and bullets,
 * and respawns dead AIs or ends the round. It then draws only what lies in the camera rectangle,
 * through pools bracketed by Start and End calls, while ChooseGun rolls each AI's gun and level
 * from the human player's level.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Stores;
using System;
using UnityEngine.Purchasing;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Number of AI players Start creates, and so the number of transforms in enemyObjs.
    /// </summary>
    public static int enemyCount = 25;
    public Camera myCamera;
    public Transform playerTransform;
    public List<ParallaxObjects> parallaxes;

    public Player myPlayer;
    public GameObject aiPrefab;
    public List<Player> allPlayers;
    /// <summary>
    /// Experience per level step, read from the levelLimits text asset. LevelToScore(n) sums
    /// entries 0 to n-2, so entry i is what it takes to go from level i+1 to level i+2. Start
    /// appends to this list without clearing it, so any entries set in the inspector come first.
    /// </summary>
    public List<int> levelLimits;
    public int playerStartLevel;
    /// <summary>
    /// When true, ReStartGame skips its normal starting-level boost because GameStartWithReward
    /// applies a larger one right after; GameOver clears it.
    /// </summary>
    bool startWithRewarded = false;

    public Transform worldCanvas;
    /// <summary>
    /// One transform per AI, in spawn order. ShowTanks reads it with the same index as allPlayers,
    /// which only lines up while every AI sits ahead of the human player in allPlayers; StartGame
    /// and ReStartGame both append the player last.
    /// </summary>
    public List<Transform> enemyObjs;

    public static GameManager instance;

    /// <summary>
    /// World-space rectangle around the camera target, widened by 2 units on each side. It decides
    /// which players get health bars and names and which map cells are drawn, and it is passed to
    /// PoolManager for static-object interaction. CameraUpdate recomputes it each in-game frame.
    /// </summary>
    public float minXForCamera;
    public float maxXForCamera;
    public float minYForCamera;
    public float maxYForCamera;


    public Transform bulletPrefab;
    public Transform bullet2Prefab;
    public Transform bullet3Prefab;
    public Transform bullet4Prefab;
    public Transform trianglePrefab;
    public Transform squarePrefab;
    public Transform hexagonPrefab;
    public HealthBar liveBarPrefab;
    public NameScore nameScorePrefab;
    public Sprite[] weaponPrefabs;


    /// <summary>
    /// Render pools refilled each frame: Update calls Start on them, ShowTanks and SetObj take
    /// instances with GetObject, and End is called once the drawing is done.
    /// </summary>
    PoolContainer bulletsObjs;
    PoolContainer bullets2Objs;
    PoolContainer bullets3Objs;
    PoolContainer bullets4Objs;
    PoolContainer trianglesObjs;
    PoolContainer squaresObjs;
    PoolContainer hexagonsObjs;
    HealthContainer liveBarObjs;
    NameScoreContainer nameObjs;
    /// <summary>
    /// Scratch list of map cells inside the camera rectangle, cleared and rebuilt on every
    /// SetScreenObjs call.
    /// </summary>
    List<List<StaticEnemy>> screenObjects;

    public nameScript names;
    private TextAsset levelLimitsAsset;
    public string[] limitsArray;
    public GameState gameState;
    LeaderboardPanel leaderPanel;

    public Text scoreText;
    /// <summary>
    /// Player the camera follows. StartGame sets it to the human player, and CameraUpdate reads it,
    /// so CameraUpdate must not run before StartGame.
    /// </summary>
    Player camTarget;

    /// <summary>
    /// Counts StartGame calls; the ad call there runs only when it first reaches 1.
    /// </summary>
    int playCount;
    /// <summary>
    /// Half-width and half-height of the fallback area GetUniquePosition uses when it finds no free
    /// spot.
    /// </summary>
    float maxValueX = 50f;
    float maxValueY = 50f;

    /// <summary>
    /// Set by StartGame so that it runs only once; later rounds go through ReStartGame.
    /// </summary>
    bool firstStarted;


    public MoveJoystick moveJoystic;
    public FireJoystick rotateJoystic;
    public ClassType choosenClassType = ClassType.defult;
    public static float screenHeight;
    public static float screenWidth;

    /// <summary>
    /// Fixed camera half-height in world units, used for the culling rectangle and the screen size.
    /// It does not follow myCamera.orthographicSize, so while the camera is zoomed to 4.6 the
    /// rectangle still assumes 4 plus the 2-unit margin.
    /// </summary>
    int orthSize;

    /// <summary>
    /// Direction for MyCameraSizeAnim: true shrinks the view from 4.6 to 4, and false grows it from
    /// 4 to 4.6. playCameraSizeAnim starts the animation and is cleared when it ends.
    /// </summary>
    public bool cameraSizeToSmall = false;
    public bool playCameraSizeAnim = false;
    float cameraAnimTime = 0;
    /// <summary>
    /// Registers the singleton in Awake, which Unity runs before any Start, so other components can
    /// use GameManager.instance from their Start. The game begins in MainMenu, where Update still
    /// moves and draws the AI players but does not update the human player or the camera.
    /// </summary>
    private void Awake()
    {
        Application.targetFrameRate = 60;
        instance = this;
        gameState = GameState.MainMenu;
    }

    private void Start()
    {
        // Starting level stored in Items; it is shown on both the start menu and the restart menu.
        playerStartLevel = Items.startingLevel;
        GuiControl.instance.startingLevelOnReStart.text = GuiControl.instance.startingLevelOnStart.text = playerStartLevel.ToString();
        firstStarted = false;
        playCount = 0;
        bulletsObjs = new PoolContainer(bulletPrefab, 150, 75);
        bullets2Objs = new PoolContainer(bullet2Prefab, 150, 75);
        bullets3Objs = new PoolContainer(bullet3Prefab, 150, 75);
        bullets4Objs = new PoolContainer(bullet4Prefab, 150, 75);
        trianglesObjs = new PoolContainer(trianglePrefab, 50, 25);
        squaresObjs = new PoolContainer(squarePrefab, 50, 25);
        hexagonsObjs = new PoolContainer(hexagonPrefab, 50, 25);
        liveBarObjs = new HealthContainer(liveBarPrefab, 60, 30);
        nameObjs = new NameScoreContainer(nameScorePrefab, 60, 30, worldCanvas);


        screenObjects = new List<List<StaticEnemy>>();

        // Each line of the asset must hold a whole number, because int.Parse throws on anything
        // else, including an empty line.
        levelLimitsAsset = Resources.Load("levelLimits") as TextAsset;
        limitsArray = levelLimitsAsset.text.Split('\n');

        for (int i = 0; i < limitsArray.Length; i++)
        {
            levelLimits.Add(int.Parse(limitsArray[i]));
        }

        names = GetComponent<nameScript>();

        enemyObjs = new List<Transform>();
        allPlayers = new List<Player>();
        // The AIs are spawned before the human player exists, so myPlayer is null here and
        // ChooseGun takes its fixed level ranges.
        for (int i = 0; i < enemyCount; i++)
        {
            SpawnAI();
        }

        leaderPanel = GetComponent<LeaderboardPanel>();


        // Initial culling rectangle, centred on the map middle (25, 25). With a 16:9 aspect,
        // orthSize * aspect is about 7.11, giving x from about 15.89 to 34.11 and y from 19 to 31.
        orthSize = 4;
        minXForCamera = 25f - orthSize * myCamera.aspect - 2f;
        maxXForCamera = 25f + orthSize * myCamera.aspect + 2f;
        minYForCamera = 25 - orthSize - 2;
        maxYForCamera = 25 + orthSize + 2;
        UpdateScreenRatio();

    }

    /// <summary>
    /// screenHeight holds the camera half-height of 4, and screenWidth holds the matching
    /// half-width, about 7.11 at 16:9. It is called only from Start, so later aspect changes are
    /// not picked up.
    /// </summary>
    void UpdateScreenRatio()
    {
        screenHeight = orthSize;
        screenWidth = screenHeight * myCamera.aspect;
    }

    /// <summary>
    /// Resets both the stored and the displayed starting level to 1.
    /// </summary>
    public void NewDayLevels()
    {
        Debug.Log("new day levels");
        Items.startingLevel = 1;
        playerStartLevel = 1;
        GuiControl.instance.startingLevelOnReStart.text = GuiControl.instance.startingLevelOnStart.text = playerStartLevel.ToString();
    }


    /// <summary>
    /// Order within a frame: the human player and camera (in game only), pairwise separation,
    /// PoolManager interactions and bullets, AI updates and bullet spawns, death handling, then
    /// drawing. Drawing comes after every position and death change of the frame, so it shows their
    /// final state.
    /// </summary>
    void Update()
    {
        if (gameState == GameState.InGame)
        {
            myPlayer.MyUpdate();
            CameraUpdate();

            if (playCameraSizeAnim)
                MyCameraSizeAnim();
        }
        // Checks each unordered pair once; j starts at i + 1, so the i != j test always holds. Two
        // living players closer than about 0.316 units (squared distance under 0.1) are pushed
        // apart along the line between them, each by the sum of their speeds times 1.5 plus 3. For
        // speeds 2 and 1 that is 7.5.
        for (int i = 0; i < allPlayers.Count - 1; i++)
        {
            for (int j = i + 1; j < allPlayers.Count; j++)
            {
                if (i != j)
                {
                    Player p1 = allPlayers[i];
                    Player p2 = allPlayers[j];
                    if ((p1.Position - p2.Position).sqrMagnitude < .1f && p1.myStats.live > 0 && p2.myStats.live > 0)
                    {
                        Vector2 groundDirFor1 = (p2.Position - p1.Position).normalized;
                        float groundsForcep1p2 = (p2.MoveVector.magnitude + p1.MoveVector.magnitude) * 1.5f + 3;
                        p1.AddToMoveVector(-groundDirFor1 * groundsForcep1p2);
                        p2.AddToMoveVector(groundDirFor1 * groundsForcep1p2);

                        // Each records the other as its last hitter; the death handling below uses
                        // LastHitID to find the killer and clear its target.
                        p1.LastHitID = p2.OwnerID;
                        p2.LastHitID = p1.OwnerID;

                        if (p1.myStats.live <= 0)
                        {
                            p2.EarnExp(p1.myStats.level * 80);
                        }
                        if (p2.myStats.live <= 0)
                        {
                            p1.EarnExp(p2.myStats.level * 80);
                        }
                    }
                }
            }
        }

        // PoolManager gets the rectangle that CameraUpdate computed earlier in this frame.
        PoolManager.instance.UpdatePlayerAndStaticInteraction(allPlayers);
        PoolManager.instance.UpdateStaticToStaticInteraction(minXForCamera, maxXForCamera, minYForCamera, maxYForCamera);
        PoolManager.instance.UpdateBullets();

        // The human player was already updated at the top when in game, so only AIs are updated
        // here. A bullet request set during an update becomes one bullet of the player's current
        // gun type and is then cleared, so it fires once.
        for (int i = 0; i < allPlayers.Count; i++)
        {
            Player tank = allPlayers[i];
            if (!tank.IsPlayer())
            {
                tank.MyUpdate();
            }
            
            if (tank.TrySpawningBullet)
            {
                    PoolManager.instance.SpawnBullet(tank, tank.myStats.gunType);
                
                tank.TrySpawningBullet = false;
            }
        }



        for (int i = 0; i < allPlayers.Count; i++)
        {
            Player p = allPlayers[i];
            if (p.myStats.live <= 0)
            {
                if (p.IsPlayer())
                {
                    // Outside InGame this break ends the whole loop, so players after this one are
                    // not checked this frame.
                    if (gameState != GameState.InGame)
                        break;
                    // Hides the player's sprite, then clears the target of its last hitter and of
                    // any other player still aiming at it, so no AI keeps chasing a player that is
                    // leaving the list.
                    playerTransform.gameObject.SetActive(false);
                    Player otherPlayer = GetPlayerWithID(myPlayer.LastHitID);
                    if (otherPlayer != null)
                    {
                        if (otherPlayer.target != null && otherPlayer.target.OwnerID == myPlayer.OwnerID)
                        {
                            otherPlayer.target = null;
                        }
                    }

                    for (int j = 0; j < allPlayers.Count; j++)
                    {
                        Player other = allPlayers[j];
                        if (p != other)
                        {
                            if (other.target != null)
                            {
                                if (other.target == p)
                                {
                                    other.target = null;
                                }
                            }
                        }
                    }
                    // GameOver removes myPlayer from allPlayers while this loop is running; the
                    // player that moves into index i is skipped until the next frame.
                    GameOver();

                }
                else
                {
                    // A dead AI is not removed: its killer stops targeting it, and RestartEnemy
                    // reuses the same object with a new position, name and gun, so allPlayers and
                    // enemyObjs keep their lengths.
                    Player otherPlayer = GetPlayerWithID(allPlayers[i].LastHitID);
                    if (otherPlayer != null)
                    {
                        if (otherPlayer.target != null && otherPlayer.target.OwnerID == allPlayers[i].OwnerID)
                        {
                            otherPlayer.target = null;
                        }
                    }
                    RestartEnemy(allPlayers[i]);
                }
            }
        }


        // Each pool's Start must come before ShowTanks and SetScreenObjs take objects with
        // GetObject, and the matching End calls follow in those methods. liveBarObjs serves both,
        // so its End is left to SetScreenObjs, which runs last.
        bulletsObjs.Start();
        bullets2Objs.Start();
        bullets3Objs.Start();
        bullets4Objs.Start();
        trianglesObjs.Start();
        squaresObjs.Start();
        hexagonsObjs.Start();
        liveBarObjs.Start();
        nameObjs.Start();


        ShowTanks();


       SetScreenObjs(minXForCamera, maxXForCamera, minYForCamera, maxYForCamera);
        leaderPanel.MyUpdate();


        // Parallax layers get the player's force only while in game, when myPlayer is set.
        if (myPlayer != null && gameState == GameState.InGame)
        {
            foreach (var item in parallaxes)
            {
                item.GetForce(myPlayer.parallaxForce);
            }
        }

    }
    /// <summary>
    /// Copies simulation positions and angles onto the scene: the human's sprite transform and each
    /// AI's transform in enemyObjs. Health bars appear only for damaged players, and names only for
    /// the human and for AIs inside the culling rectangle; the human's bar and name are never
    /// culled.
    /// </summary>
    void ShowTanks()
    {
        if (gameState == GameState.InGame)
        {
            if (!myPlayer.isDead)
            {
                playerTransform.position = myPlayer.Position;
                playerTransform.eulerAngles = new Vector3(0, 0, myPlayer.ForwardAngle);
                if (myPlayer.myStats.live != myPlayer.myStats.maxLive)
                {
                    HealthBar hb = liveBarObjs.GetObject();
                    // The bar sits below and to the left of the body, and lower for bigger bodies:
                    // at bodyScale 0.2 the y offset is 0.372, and at 0.4 it is 0.372 + 0.15 -
                    // 0.075 = 0.447.
                    hb.transform.position = myPlayer.Position - new Vector2(.168f, .372F + (myPlayer.bodyScale / .2f) * .075F - .075f);
                    hb.SetRatio(myPlayer.myStats.live / myPlayer.myStats.maxLive);
                }

                NameScore nScore = nameObjs.GetObject();
                nScore.transform.position = myPlayer.Position;
                nScore.SetName(myPlayer.Name);

                scoreText.text = myPlayer.myStats.earnedExp.ToString();
            }
        }

        for (int i = 0; i < allPlayers.Count; i++)
        {
            Player enemyAI = allPlayers[i];

            if (!enemyAI.IsPlayer())
            {
                if (!enemyAI.isDead)
                {
                    // enemyObjs[i] pairs with allPlayers[i]; see the note on enemyObjs.
                    enemyObjs[i].position = enemyAI.Position;
                    enemyObjs[i].localEulerAngles = new Vector3(0, 0, enemyAI.ForwardAngle);

                    // Same bounds test as IsInCamera: exclusive at the minimum and inclusive at
                    // the maximum.
                    if (enemyAI.Position.x > minXForCamera && enemyAI.Position.x <= maxXForCamera && enemyAI.Position.y > minYForCamera && enemyAI.Position.y <= maxYForCamera)
                    {
                        if (enemyAI.myStats.live != enemyAI.myStats.maxLive)
                        {
                            HealthBar hb = liveBarObjs.GetObject();
                            hb.transform.position = enemyAI.Position - new Vector2(.168f, .372F + enemyAI.bodyScale / .2f * .075F - .075f);
                            hb.SetRatio(enemyAI.myStats.live / enemyAI.myStats.maxLive);
                        }
                        NameScore nScore = nameObjs.GetObject();
                        nScore.transform.position = enemyAI.Position;
                        nScore.SetName(enemyAI.Name);
                    }
                }
            }
        }
        // Ends the name pool here; the health-bar pool is ended later, in SetScreenObjs.
        nameObjs.End();
    }

    /// <summary>
    /// Tests against the rectangle from the last CameraUpdate, or against the map-centre rectangle
    /// set in Start before the game begins.
    /// </summary>
    public bool IsInCamera(Vector2 pos)
    {
        if (pos.x > minXForCamera && pos.x <= maxXForCamera && pos.y > minYForCamera && pos.y <= maxYForCamera)
            return true;

        return false;
    }

    /// <summary>
    /// Linear search that returns the first player with the given owner ID, or null when none
    /// matches, for example when the last hitter has been removed from the list.
    /// </summary>
    public Player GetPlayerWithID(int id)
    {
        for (int i = 0; i < allPlayers.Count; i++)
        {
            if (allPlayers[i].OwnerID == id)
            {
                return allPlayers[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Creates an AI player and its scene object, which stays at (-100, -100) until ShowTanks first
    /// moves it. The sprite renderer must be assigned before ChooseEnemyPlayerGunType, because
    /// ChooseGun writes the sprite for the chosen gun. Both lists get the new entry together, which
    /// keeps their indices paired.
    /// </summary>
    void SpawnAI()
    {
        EnemyControl enemyAI = new EnemyControl();
        enemyAI.Position = GetUniquePosition();

        GameObject tank = Instantiate(aiPrefab, new Vector3(-100, -100), Quaternion.identity) as GameObject;
        enemyObjs.Add(tank.transform);

        enemyAI.Name = names.getRandomName(false);
        enemyAI.sprite = tank.GetComponent<SpriteRenderer>();
        enemyAI.sprite.sprite = weaponPrefabs[(int)enemyAI.myStats.gunType];
        ChooseEnemyPlayerGunType(enemyAI);

        allPlayers.Add(enemyAI);
        enemyAI.SetScale();
    }
    /// <summary>
    /// Respawns a dead AI. In game, the tile count passed to ChooseGun depends on the human
    /// player's level band: bands are tested top to bottom, and the first whose limit the level is
    /// below wins. Integer Random.Range excludes its upper bound, so Range(1, 3) yields 1 or 2, and
    /// the largest count reachable here is 6. Outside the game every respawn gets 1 or 2.
    /// </summary>
    void RestartEnemy(Player enemyAI)
    {
        enemyAI.Position = GetUniquePosition();
        enemyAI.Name = names.getRandomName(false);
        if (myPlayer != null)
        {
            enemyAI.IncreaseEnemyType(myPlayer.myStats.level);
        }

        if (gameState == GameState.InGame)
        {

            // Below the two-tile level: 60% one tile and 40% two.
            if (myPlayer.myStats.level < Items.LevelToUpgrede2tile)
            {
                int r = UnityEngine.Random.Range(0, 100);
                if (r < 60)
                {
                    ChooseGun(1, enemyAI);
                }
                else
                {
                    ChooseGun(2, enemyAI);
                }
            }
            else if (myPlayer.myStats.level < Items.LevelToUpgrede2tile + 5)
            {
                int r = UnityEngine.Random.Range(0, 100);
                if (r < 60)
                {
                    ChooseGun(UnityEngine.Random.Range(1, 3), enemyAI);
                }
                else
                {
                    ChooseGun(UnityEngine.Random.Range(1, 4), enemyAI);
                }
            }
            else if (myPlayer.myStats.level < Items.LevelToUpgrede3tile)
            {
                int r = UnityEngine.Random.Range(0, 100);
                if (r < 60)
                {
                    ChooseGun(UnityEngine.Random.Range(1, 3), enemyAI);
                }
                else
                {
                    ChooseGun(UnityEngine.Random.Range(1, 4), enemyAI);
                }
            }
            else if (myPlayer.myStats.level < Items.LevelToUpgrede4tile)
            {
                int r = UnityEngine.Random.Range(0, 100);
                if (r < 70)
                {
                    ChooseGun(UnityEngine.Random.Range(1, 4), enemyAI);
                }
                else
                {
                    ChooseGun(UnityEngine.Random.Range(2, 5), enemyAI);
                }
            }
            else if (myPlayer.myStats.level < Items.LevelToUpgrede4tile + 5)
            {
                // In this band every count from 1 to 4 is equally likely.
                ChooseGun(UnityEngine.Random.Range(1, 5), enemyAI);
            }
            else if (myPlayer.myStats.level < Items.LevelToUpgrede5tile)
            {
                int r = UnityEngine.Random.Range(0, 100);
                if (r < 90)
                {
                    ChooseGun(UnityEngine.Random.Range(1, 5), enemyAI);
                }
                else
                {
                    ChooseGun(UnityEngine.Random.Range(2, 6), enemyAI);
                }
            }
            else if (myPlayer.myStats.level < Items.LevelToUpgrede6tile)
            {
                int r = UnityEngine.Random.Range(0, 100);
                if (r < 50)
                {
                    ChooseGun(UnityEngine.Random.Range(2, 5), enemyAI);
                }
                else
                {
                    ChooseGun(UnityEngine.Random.Range(1, 6), enemyAI);
                }
            }
            else if (myPlayer.myStats.level < 95)
            {
                // Below level 95, 60% draw 1 to 5 and 40% draw 1 to 6; from level 95 on, the last
                // branch draws 3 to 5 (20%) or 2 to 6 (80%).
                int r = UnityEngine.Random.Range(0, 100);
                if (r < 60)
                {
                    ChooseGun(UnityEngine.Random.Range(1, 6), enemyAI);
                }
                else
                {
                    ChooseGun(UnityEngine.Random.Range(1, 7), enemyAI);
                }
            }
            else
            {
                int r = UnityEngine.Random.Range(0, 100);
                if (r < 20)
                {
                    ChooseGun(UnityEngine.Random.Range(3, 6), enemyAI);
                }
                else
                {
                    ChooseGun(UnityEngine.Random.Range(2, 7), enemyAI);
                }
            }
        }
        else
        {
            ChooseGun(UnityEngine.Random.Range(1, 3), enemyAI);
        }
    }

    /// <summary>
    /// Tries up to 2500 random points in the 1 to 49 square and returns the first one at least 6
    /// units (squared distance 36) from every player in allPlayers. If every try fails, it returns
    /// a point anywhere from -50 to 50 on each axis with no spacing check, which may lie outside
    /// the 1 to 49 square.
    /// </summary>
    public Vector2 GetUniquePosition()
    {
        for (int i = 0; i < 2500; i++)
        {
            bool isFree = true;
            Vector2 pos;
            pos.x = UnityEngine.Random.Range(1f, 49f);
            pos.y = UnityEngine.Random.Range(1f, 49f);
            for (int j = allPlayers.Count - 1; j >= 0; j--)
            {
                if ((allPlayers[j].Position - pos).sqrMagnitude < 36f)
                {
                    isFree = false;
                    break;
                }
            }
            if (isFree)
            {
                return pos;
            }
        }
        return new Vector2(UnityEngine.Random.Range(-maxValueX, maxValueX), UnityEngine.Random.Range(-maxValueY, maxValueY));
    }

    /// <summary>
    /// Total experience needed to reach a level: the sum of the first level - 1 limits, clamped to
    /// the list size. Level 3 gives limits[0] + limits[1], level 1 or lower gives 0, and a level
    /// past the list gives the sum of all entries.
    /// </summary>
    public int LevelToScore(int _level)
    {
        int score = 0;
        int indexCount = Mathf.Clamp(_level - 1, 0, levelLimits.Count);
        for (int i = 0; i < indexCount; i++)
        {
            score += levelLimits[i];

        }
        return score;
    }


    /// <summary>
    /// Centres the camera on camTarget, 10 units back on z, and recentres the culling rectangle
    /// with the same half-sizes and 2-unit margin as Start.
    /// </summary>
    void CameraUpdate()
    {
        myCamera.transform.position = (Vector3)camTarget.Position + new Vector3(0, 0, -10);
        minXForCamera = camTarget.Position.x - orthSize * myCamera.aspect - 2f;
        maxXForCamera = camTarget.Position.x + orthSize * myCamera.aspect + 2f;
        minYForCamera = camTarget.Position.y - orthSize - 2f;
        maxYForCamera = camTarget.Position.y + orthSize + 2f;
    }



    /// <summary>
    /// First round only. It creates the human player, places it, adds it at the end of allPlayers
    /// (after every AI, keeping the enemyObjs indices paired) and makes it the camera target. The
    /// name from the input field is stored in Items and used as the player's name, and the starting
    /// level is applied last, after the start values.
    /// </summary>
    public void StartGame()
    {
        if (firstStarted)
            return;

        choosenClassType = ClassType.defult;
        firstStarted = true;

        myPlayer = new PlayerControl();
        myPlayer.Position = ChoosePlayerPosition();

        myPlayer.SetPlayerStartValues();
        myPlayer.sprite = playerTransform.gameObject.GetComponent<SpriteRenderer>();
        myPlayer.sprite.sprite = weaponPrefabs[0];

        allPlayers.Add(myPlayer);
        camTarget = myPlayer;

        foreach (var item in parallaxes)
        {
            // Moves each parent parallax layer by the player's offset from the map centre: a
            // player at (30, 20) puts it at (-205, -195).
            if (item.isParent)
                item.transform.position = new Vector3(-200 + (25f - myPlayer.Position.x), -200 + (25f - myPlayer.Position.y), 0f);
        }

        GuiControl.instance.SetUpMenuOnStart(false);

        if (GuiControl.instance.playerNameTxt != null)
            GuiControl.instance.playerNameTxt.text = GuiControl.instance.nameInputField.text;

        Items.lastUsedName = GuiControl.instance.nameInputField.text;
        myPlayer.Name = Items.lastUsedName;
        gameState = GameState.InGame;

        playCount++;
        // onGameStart runs only when playCount has just reached 1.
        if (playCount == 1)
        {
            adController.current.onGameStart();
        }
        myPlayer.myStats.live += 15;
        Debug.Log(myPlayer.myStats.live);
        // A start level of 5 adds the limits for four levels plus the random part; a start level
        // of 1 adds only the random part.
        SetPlayerStartLevel(playerStartLevel - 1);

    }
    /// <summary>
    /// Starts a later round with the existing player object. It resets the camera zoom to 4,
    /// re-rolls every AI's gun, places and resets the player, and appends it to allPlayers again,
    /// since GameOver removed it. Appending keeps the player after the AIs.
    /// </summary>
    public void ReStartGame()
    {
        choosenClassType = ClassType.defult;
        myCamera.orthographicSize = 4f;
        RedesignEnemies();

        myPlayer.sprite.sprite = weaponPrefabs[0];

        myPlayer.Position = ChoosePlayerPosition();

        myPlayer.SetPlayerStartValues();

        playerTransform.gameObject.SetActive(true);

        GuiControl.instance.SetUpMenuOnReplay(false);

        gameState = GameState.InGame;
        allPlayers.Add(myPlayer);

        foreach (var item in parallaxes)
        {
            if (item.isParent)
                item.transform.position = new Vector3(-200 + (25f - myPlayer.Position.x), -200 + (25f - myPlayer.Position.y), 0f);
        }


        // After a reward start, GameStartWithReward applies the level right after this method
        // returns, so applying it here too would add experience twice.
        if (!startWithRewarded)
            SetPlayerStartLevel(playerStartLevel - 1);

        myPlayer.myStats.live += 15;
        myPlayer.SetScale();



    }

    /// <summary>
    /// Re-rolls gun and level for every AI with ChooseEnemyPlayerGunType; the human player, if
    /// present, is skipped.
    /// </summary>
    void RedesignEnemies()
    {

        for (int i = 0; i < allPlayers.Count; i++)
        {
            if (!allPlayers[i].IsPlayer())
            {
                ChooseEnemyPlayerGunType(allPlayers[i]);
            }
        }

    }

    /// <summary>
    /// Picks a random point in the 10 to 40 square without avoiding anyone. Each AI whose x is
    /// within 9 or whose y is within 7 of that point, a cross-shaped band, gets
    /// RestartEnemyTargeting with the point, and the point is returned unchanged.
    /// </summary>
    Vector2 ChoosePlayerPosition()
    {
        float randx = UnityEngine.Random.Range(10f, 40f);
        float randY = UnityEngine.Random.Range(10f, 40f);
        for (int i = 0; i < allPlayers.Count; i++)
        {
            Vector2 enemyPos = allPlayers[i].Position;
            if (!allPlayers[i].IsPlayer())
            {
                if ((randx - 9 < enemyPos.x && randx + 9 > enemyPos.x) || (randY - 7 < enemyPos.y && randY + 7 > enemyPos.y))
                {
                    allPlayers[i].RestartEnemyTargeting(new Vector2(randx, randY));
                }
            }
        }

        return new Vector2(randx, randY);
    }
    /// <summary>
    /// Restarts with nine extra levels: with a start level of 3, ReStartGame skips its own boost,
    /// and SetPlayerStartLevel(11) then adds the limits for 11 levels from the player's current
    /// level, plus the random part.
    /// </summary>
    public void GameStartWithReward()
    {
        startWithRewarded = true;
        ReStartGame();
        SetPlayerStartLevel(9 + playerStartLevel - 1);
    }
    /// <summary>
    /// Adds the limits for addLevel levels from the current level, plus a random part below half of
    /// the following limit. At level 1 with addLevel 2, that is limits[0] + limits[1] + Range(0,
    /// limits[2] / 2). The index level - 1 + addLevel must exist in levelLimits.
    /// </summary>
    public void SetPlayerStartLevel(int addLevel)
    {
        // Only totalExp grows; earnedExp, which the score text shows and GameOver posts, is left
        // unchanged here.
        int addScore = 0;
        for (int i = myPlayer.myStats.level - 1; i < myPlayer.myStats.level - 1 + addLevel; i++)
        {
            addScore += levelLimits[i];
        }
        addScore += UnityEngine.Random.Range(0,levelLimits[myPlayer.myStats.level - 1 + addLevel] / 2);

        myPlayer.myStats.totalExp += addScore;
        myPlayer.EarnExp(0);
    }

    public void GameOver()
    {

        // The next start level is the level divided by 2.5 below level 11, or by 3 from level 11
        // on, rounded and clamped to 1 to 18. Level 10 gives 4, level 30 gives 10, level 60 gives
        // 18, and level 1 gives 1.
        playerStartLevel = Mathf.Clamp(Mathf.RoundToInt(myPlayer.myStats.level / (myPlayer.myStats.level < 11 ? 2.5f : 3f)), 1, 18);
        Items.startingLevel = playerStartLevel;
        GuiControl.instance.startingLevelOnReStart.text = GuiControl.instance.startingLevelOnStart.text = playerStartLevel.ToString();

        gameState = GameState.GameOver;
        // The player leaves allPlayers here, so the simulation and drawing loops stop seeing it;
        // ReStartGame adds it back.
        allPlayers.Remove(myPlayer);

        GameServicesController.PostScoreToLeaderboard(myPlayer.myStats.earnedExp);
        moveJoystic.Reset();
        rotateJoystic.Reset();

        GuiControl.instance.CloseAllInGameUI();

        GuiControl.instance.scoreTextonRestartMenu.text = myPlayer.myStats.earnedExp.ToString();
        // Invoke finds the method by its name string, so renaming OpenRestartMenu stops the menu
        // from opening without a compile error. The scene keeps running for two seconds before the
        // menu appears.
        Invoke("OpenRestartMenu", 2f);

        startWithRewarded = false;


    }

    void OpenRestartMenu()
    {
        GuiControl.instance.SetUpMenuOnReplay(true);
        adController.current.showAd();
        OpenController.instance.GameOver();
    }

    /// <summary>
    /// Draws an integer from 0 to 99: below 45 gives 1 tile (45%), 45 to 84 gives 2 (40%), and 85
    /// to 99 gives 3 (15%).
    /// </summary>
    public void ChooseEnemyPlayerGunType(Player newEnemy)
    {
        int r = UnityEngine.Random.Range(0, 100);
        if (r < 45)
        {
            ChooseGun(1, newEnemy);
        }
        else if (r < 85)
        {
            ChooseGun(2, newEnemy);
        }
        else if (r < 100)
        {
            ChooseGun(3, newEnemy);
        }
        else
        {
            ChooseGun(UnityEngine.Random.Range(1, 4), newEnemy);
        }
    }

    /// <summary>
    /// Resets the stats, then for tile counts 1 to 7 sets a gun, a level and matching experience,
    /// and applies a random upgrade. For counts 2 to 5, when a living player is more than a margin
    /// above that count's threshold, the level runs from the threshold to one below the player's
    /// level, clamped to the next threshold. Otherwise it runs from the threshold to the margin
    /// minus one above it.
    /// </summary>
    void ChooseGun(int tileCount, Player newEnemy)
    {
        newEnemy.myStats.ResetPlayerStats();
        switch (tileCount)
        {
            // Case 7 reads myPlayer without a null check, so it needs a player; the AI ends up two
            // levels below it.
            case 7:
                newEnemy.myStats.RandomGunUpgrade(6);
                newEnemy.myStats.level = myPlayer.myStats.level - 2;
                newEnemy.myStats.totalExp = newEnemy.myStats.earnedExp = LevelToScore(newEnemy.myStats.level);
                newEnemy.myStats.RandomUpgrade();
                break;
            case 6:
                newEnemy.myStats.RandomGunUpgrade(6);
                // With no upper clamp, the level runs from LevelToUpgrede6tile up to two below the
                // player's level.
                if (myPlayer != null && !myPlayer.isDead && myPlayer.myStats.level > Items.LevelToUpgrede6tile + 5)
                {
                    newEnemy.myStats.level = UnityEngine.Random.Range(Items.LevelToUpgrede6tile, myPlayer.myStats.level - 1);
                }
                else
                {
                    newEnemy.myStats.level = UnityEngine.Random.Range(Items.LevelToUpgrede6tile, Items.LevelToUpgrede6tile + 5);
                }
                // Setting both totals to LevelToScore makes the AI's experience exactly the amount
                // needed to reach its level.
                newEnemy.myStats.totalExp = newEnemy.myStats.earnedExp = LevelToScore(newEnemy.myStats.level);
                newEnemy.myStats.RandomUpgrade();
                break;
            case 5:
                newEnemy.myStats.RandomGunUpgrade(5);
                if (myPlayer != null && !myPlayer.isDead && myPlayer.myStats.level > Items.LevelToUpgrede5tile + 5)
                {
                    newEnemy.myStats.level = Mathf.Clamp(UnityEngine.Random.Range(Items.LevelToUpgrede5tile, myPlayer.myStats.level), Items.LevelToUpgrede5tile, Items.LevelToUpgrede6tile);
                }
                else
                {
                    newEnemy.myStats.level = UnityEngine.Random.Range(Items.LevelToUpgrede5tile, Items.LevelToUpgrede5tile + 5);
                }
                newEnemy.myStats.totalExp = newEnemy.myStats.earnedExp = LevelToScore(newEnemy.myStats.level);
                newEnemy.myStats.RandomUpgrade();
                break;
            case 4:
                newEnemy.myStats.RandomGunUpgrade(4);
                if (myPlayer != null && !myPlayer.isDead && myPlayer.myStats.level > Items.LevelToUpgrede4tile + 5)
                {
                    newEnemy.myStats.level = Mathf.Clamp(UnityEngine.Random.Range(Items.LevelToUpgrede4tile, myPlayer.myStats.level), Items.LevelToUpgrede4tile, Items.LevelToUpgrede5tile);
                }
                else
                {
                    newEnemy.myStats.level = UnityEngine.Random.Range(Items.LevelToUpgrede4tile, Items.LevelToUpgrede4tile + 5);
                }
                newEnemy.myStats.totalExp = newEnemy.myStats.earnedExp = LevelToScore(newEnemy.myStats.level);
                newEnemy.myStats.RandomUpgrade();
                break;
            case 3:
                newEnemy.myStats.RandomGunUpgrade(3);
                // Three tiles use a margin of 7 instead of 5.
                if (myPlayer != null && !myPlayer.isDead && myPlayer.myStats.level > Items.LevelToUpgrede3tile + 7)
                {
                    newEnemy.myStats.level = Mathf.Clamp(UnityEngine.Random.Range(Items.LevelToUpgrede3tile, myPlayer.myStats.level), Items.LevelToUpgrede3tile, Items.LevelToUpgrede4tile);
                }
                else
                {
                    newEnemy.myStats.level = UnityEngine.Random.Range(Items.LevelToUpgrede3tile, Items.LevelToUpgrede3tile + 7);
                }
                newEnemy.myStats.totalExp = newEnemy.myStats.earnedExp = LevelToScore(newEnemy.myStats.level);
                newEnemy.myStats.RandomUpgrade();
                break;
            case 2:
                newEnemy.myStats.RandomGunUpgrade(2);
                if (myPlayer != null && !myPlayer.isDead && myPlayer.myStats.level > Items.LevelToUpgrede2tile + 5)
                {
                    newEnemy.myStats.level = Mathf.Clamp(UnityEngine.Random.Range(Items.LevelToUpgrede2tile, myPlayer.myStats.level), Items.LevelToUpgrede2tile, Items.LevelToUpgrede3tile);
                }
                else
                {
                    newEnemy.myStats.level = UnityEngine.Random.Range(Items.LevelToUpgrede2tile, Items.LevelToUpgrede2tile + 5);
                }
                newEnemy.myStats.totalExp = newEnemy.myStats.earnedExp = LevelToScore(newEnemy.myStats.level);
                newEnemy.myStats.RandomUpgrade();
                break;
            case 1:
                newEnemy.myStats.ChanegGunType(GunTypes.defaultGun);
                // With a living player above level 6, for example level 10, the level is 1 to 9,
                // clamped to LevelToUpgrede2tile; otherwise it is 1 to 5.
                if (myPlayer != null && !myPlayer.isDead && myPlayer.myStats.level > 6)
                {
                    newEnemy.myStats.level = Mathf.Clamp(UnityEngine.Random.Range(1, myPlayer.myStats.level), 1, Items.LevelToUpgrede2tile);
                }
                else
                {
                    newEnemy.myStats.level = UnityEngine.Random.Range(1, 6);
                }
                newEnemy.myStats.totalExp = newEnemy.myStats.earnedExp = LevelToScore(newEnemy.myStats.level);
                newEnemy.myStats.RandomUpgrade();

                break;
            default:
                break;
        }

        // Every count, including unknown ones that only reset the stats, ends with the sprite and
        // scale refreshed for the current gun.
        newEnemy.sprite.sprite = weaponPrefabs[(int)newEnemy.myStats.gunType];
        newEnemy.SetScale();
    }

    /// <summary>
    /// Draws every static object in the map cells under the rectangle. The bounds are clamped to 0
    /// to 49 and truncated to cell indices, and the map is 50 cells wide, read as y * 50 + x. The
    /// start rectangle of 15.89 to 34.11 by 19 to 31 covers columns 15 to 34 and rows 19 to 31,
    /// which is 260 cells.
    /// </summary>
    public void SetScreenObjs(float _minX, float _maxX, float _minY, float _maxY)
    {
        int sX = (int)Mathf.Clamp(_minX, 0, 49);
        int eX = (int)Mathf.Clamp(_maxX, 0, 49);
        int sY = (int)Mathf.Clamp(_minY, 0, 49);
        int eY = (int)Mathf.Clamp(_maxY, 0, 49);

        screenObjects.Clear();
        for (int x = sX; x <= eX; x++)
        {
            for (int y = sY; y <= eY; y++)
            {
                screenObjects.Add(PoolManager.instance.map[y * 50 + x]);
            }
        }

        for (int i = 0; i < screenObjects.Count; i++)
        {
            var cell = screenObjects[i];
            for (int j = 0; j < cell.Count; j++)
            {
                SetObj(cell[j]);
            }
        }
        bulletsObjs.End();
        bullets2Objs.End();
        bullets3Objs.End();
        bullets4Objs.End();
        trianglesObjs.End();
        squaresObjs.End();
        hexagonsObjs.End();
        liveBarObjs.End();
    }


    /// <summary>
    /// Takes a pooled object for the static object's kind and puts it at the object's position.
    /// Bullets are scaled by 1.2 times the shooter's bullet size and turned to face their movement,
    /// so a move vector of (0, 1) gives 90 degrees. Shapes get a health bar offset for their shape,
    /// shown only when their health differs from the Items maximum.
    /// </summary>
    void SetObj(StaticEnemy se)
    {
        Transform obj;
        int maxHealth = 0;
        Vector3 offset = Vector3.zero;
        if (se.isBullet)
        {
            // Any bullet type other than 1 to 3 is drawn with the fourth pool.
            if (se.type == StaticEnemyType.Bullet)
                obj = bulletsObjs.GetObject();
            else if (se.type == StaticEnemyType.Bullet2)
                obj = bullets2Objs.GetObject();
            else if (se.type == StaticEnemyType.Bullet3)
                obj = bullets3Objs.GetObject();
            else
                obj = bullets4Objs.GetObject();

            obj.localScale = new Vector3(1.2f, 1.2f, 1) * se.player.myStats.bulletObj.bulletSize;
            float angle = Mathf.Atan2(se.moveVector.y, se.moveVector.x) * Mathf.Rad2Deg;
            obj.rotation = Quaternion.Euler(0, 0, angle);
        }
        else if (se.type == StaticEnemyType.Triangle)
        {
            obj = trianglesObjs.GetObject();
            maxHealth = Items.TriangeMaxHeath;
            offset = new Vector3(.167f, .233f);

        }
        else if (se.type == StaticEnemyType.Square)
        {
            obj = squaresObjs.GetObject();
            maxHealth = Items.SquareMaxHeath;
            offset = new Vector3(.171f, .193f);
        }
        else
        {
            obj = hexagonsObjs.GetObject();
            maxHealth = Items.HexagonMaxHeath;
            offset = new Vector3(.168f, .372F);
        }

        if (!se.isBullet)
            if (se.health != maxHealth)
            {
                HealthBar hb = liveBarObjs.GetObject();
                hb.transform.position = new Vector3(se.x, se.y) - offset;
                hb.SetRatio(se.health / maxHealth);
            }


        obj.position = new Vector3(se.x, se.y);
    }

    /// <summary>
    /// cameraAnimTime rises by 1.2 per second, so the zoom between 4 and 4.6 takes about 0.83
    /// seconds. Mathf.Lerp clamps its factor at 1, so the size always reaches the end value, passes
    /// the 0.01 stop test, snaps exactly, and resets the timer and the flag for the next run.
    /// </summary>
    void MyCameraSizeAnim()
    {
        if (cameraSizeToSmall)
        {
            cameraAnimTime += Time.deltaTime * 1.2f;
            instance.myCamera.orthographicSize = Mathf.Lerp(4.6f, 4, cameraAnimTime);

            if (instance.myCamera.orthographicSize < 4.01f)
            {
                instance.myCamera.orthographicSize = 4;
                playCameraSizeAnim = false;
                cameraAnimTime = 0;
            }
        }
        else
        {
            cameraAnimTime += Time.deltaTime * 1.2f;
            instance.myCamera.orthographicSize = Mathf.Lerp(4, 4.6f, cameraAnimTime);
            if (instance.myCamera.orthographicSize > 4.59f)
            {
                instance.myCamera.orthographicSize = 4.6f;
                playCameraSizeAnim = false;
                cameraAnimTime = 0;
            }
        }
    }


    /// <summary>
    /// Adds 2000 experience through EarnExp to the human player, so myPlayer must exist.
    /// </summary>
    public void EarndEditorPoint()
    {
        myPlayer.EarnExp(2000);
    }
}

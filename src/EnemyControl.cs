/*
 * Drives a computer-controlled ship each frame through MyUpdate. ChooseTarget runs on a decision
 * timer and picks the nearest other player inside a screen-sized box. Move then steers toward that
 * player, toward staticTarget, or along a random heading. The rest of MyUpdate moves and clamps
 * the position, turns the facing at a capped rate and paces shots. Targets, timers and difficulty
 * values belong to each instance, while the ID counter is shared by all of them. IncreaseEnemyType
 * retunes the enemy by level, and RestartEnemyTargeting respawns it away from a given position.
 */
using UnityEngine;

public class EnemyControl : Player
{
    public float leaveFollowing=4.35f;

    #region fighter
    const float DegToRad = 0.017453292f;

    /// <summary>
    /// Shared by every instance and bumped on each construction, so IDs run 1, 2, 3 and are not
    /// reused by this class.
    /// </summary>
    static int OwnerIDCounter;

    public float TimeTillRecover;
    public bool IsDebuff;

    float distanceFromPlayer;
    float distanceFromPlayerChange;

    float strife;
    bool isStrife;
    float strifeChange;

    public float enemyDecisitionTime;
    float randomPointTime;
    float desicionTime;

    public Vector3 randomPoint;

    float minDecisionTime = 0.75f;
    float maxDecisionTime = 1.65f;

    /// <summary>
    /// Degrees per second. At a 0.016 s frame the facing may turn at most 12 degrees.
    /// </summary>
    static float TurnRate = 750f;

    /// <summary>
    /// Applied once per frame, not per second. After 10 frames a velocity keeps 0.96^10 ≈ 0.66 of
    /// its size.
    /// </summary>
    static float MoveDecay = 0.96f;

    float distAwayFromPlayer = 17f;

    /// <summary>
    /// Subtracted from both screen extents in IsInArea, which shrinks the sight box on each axis.
    /// </summary>
    float screenPadding = 1.1f;
    #endregion

    public EnemyControl()
    {
        // The shared counter is incremented before it is assigned, so the first enemy gets ID 1.
        // ChooseTarget uses this ID to skip the enemy itself.
        OwnerID = OwnerIDCounter = OwnerIDCounter + 1;

        // This runs after the field initializer, so a new enemy starts with 4.3 rather than 4.35
        // until IncreaseEnemyType changes it.
        leaveFollowing = 4.3f;
        colorChangeTime = 0f;
    }

    float colorChangeTime;
    public Transform staticTarget;
    public bool IsNewPlayer() { return false; }

    public override void TakeDamage(float damageToMe)
    {
        myStats.live -= damageToMe;
        // Starts a 0.05 s red flash, which MyUpdate counts down before restoring white.
        colorChangeTime = 0.05f;
        sprite.color = Color.red;
    }

    //As starting level goes higher they became faster agressive and shoot faster.
    public override void IncreaseEnemyType(int level)
    {
        //More Aggresive
        if(level >=10 && level < 20){
            // The bands are half-open, here [10,20). Levels below 10 match no band and keep the
            // defaults of 0.75–1.65 s.
            minDecisionTime = 0.7f;
            maxDecisionTime=1.7f;
            distAwayFromPlayer = 19f;
            leaveFollowing = 4.5f;
        }
        else if(level >=20 && level < 45){
            minDecisionTime = 0.7f;
            maxDecisionTime=1.65f;
            distAwayFromPlayer = 20f;
            leaveFollowing = 4.7f;
        }
        else if(level >=45 && level < 60){
            // Example: level 50 lands here, so ChooseTarget draws decision intervals of 0.65–1.6
            // s, or 1.65–2.6 s while it has a target.
            minDecisionTime = 0.65f;
            maxDecisionTime=1.6f;
            distAwayFromPlayer = 23f;
            leaveFollowing = 5.0f;
        }
        else if(level >=60 && level < 80){
            minDecisionTime = 0.6f;
            maxDecisionTime=1.55f;
            distAwayFromPlayer = 25f;
            leaveFollowing = 5.2f;
        }
        else if(level >=80 && level < 95){
            minDecisionTime = 0.55f;
            maxDecisionTime=1.50f;
            distAwayFromPlayer = 26f;
            leaveFollowing = 6.0f;
        }
        else if(level >=95){
            minDecisionTime = 0.5f;
            maxDecisionTime=1.40f;
            distAwayFromPlayer = 30f;
            leaveFollowing = 6.5f;
        }
    }

    float fireTime;
    public override void RestartEnemyTargeting(Vector2 playerPos)
    {
        // Draws points in [1,49] on both axes until one falls outside the 18 by 14 box centred on
        // playerPos. The box is smaller than the field, so a point is eventually found, though the
        // number of tries is random.
        bool travel = false;
        do{
            float valueX = Random.Range(1f,49f);
            float valueY = Random.Range(1f,49f);

            if(valueX<playerPos.x-9f || valueX> playerPos.x+9f || valueY<playerPos.y-7f || valueY>playerPos.y+7)
            {
                travel =true;
                Position =new Vector2(valueX,valueY);
            }
        }while(travel == false);

        // Clearing both targets sends Move into its wandering branch until ChooseTarget finds a
        // player.
        target =null;
        staticTarget =null;
    }

    public override void EarnExp(int earnedExp)
    {
        myStats.AddExp(earnedExp);
        myStats.RandomUpgrade();

        // When myStats reports an upgrade, the sprite is swapped for the prefab indexed by gunType
        // and SetScale runs again.
        if(myStats.doUpgrade){
            sprite.sprite =GameManager.instance.weaponPrefabs[(int)myStats.gunType];
            SetScale();
        }
    }

    public void RotateTowards(float target)
    {
        TargetForward = target;
    }

    public override bool IsPlayer()
    {
        return false;
    }

    //Control logic of enemies
    #region Update-Stuff
    public override void MyUpdate()
    {
        //Reset colorChange thing after DeltaTime
        if(colorChangeTime >= 0f){
            colorChangeTime -= Time.deltaTime;
        }
        else if(colorChangeTime <0f){
            // Parking the timer at a large value makes the white reset run once per hit instead of
            // every frame. TakeDamage sets it back to 0.05.
            sprite.color = Color.white;
            colorChangeTime = 100000f;
        }

        // Counts down even while the enemy is not shooting, so a shot can fire on the first frame
        // IsShooting turns true once the interval has passed.
        fireTime -=Time.deltaTime;

        myStats.HealthGain();

        // Order matters: ChooseTarget may set target, Move reads it to set MoveVector,
        // TargetForward and IsShooting, and the lines below use those values in the same frame.
        ChooseTarget();

        Move();

        //We Don't want them to go outro of gridAreaAsBorder
        Position += MoveVector * Time.deltaTime;

        Position.x = Mathf.Clamp(Position.x,0f,49.5f);
        Position.y = Mathf.Clamp(Position.y,0f,49.5f);

        MoveVector *= MoveDecay;

        if(ForwardAngle != TargetForward)
        {
            // DeltaAngle gives the shortest signed turn. For example, from 350 to 10 it is +20, so
            // with a 12 degree cap the facing becomes 362, which mod wraps to 2.
            float Delta = Mathf.DeltaAngle(ForwardAngle, TargetForward);
            float deltaRotate = Mathf.Min(Mathf.Abs(Delta), TurnRate * Time.deltaTime) * Mathf.Sign(Delta);

            ForwardAngle += deltaRotate;

            ForwardAngle = mod(ForwardAngle,360f);
        }

        if(ShootDelay > 0f)
        {
            ShootDelay -= Time.deltaTime;
        }

        if(IsShooting && fireTime <= 0f)
        {
            TrySpawningBullet = true;
            fireTime =myStats.bulletObj.fireTime;

            // In InGame the reloaded interval is shortened according to the human player's level.
            // For a 0.675 s gun this gives about 0.574 s below level 25 (×0.85), 0.594 s below 45
            // (×0.88) and 0.614 s above that (×0.91).
            if(GameManager.instance.gameState == GameState.InGame)
            {
                fireTime = GameManager.instance.myPlayer.myStats.level <25 ? fireTime * 0.85f :
                    GameManager.instance.myPlayer.myStats.level < 45 ? fireTime * 0.88f : fireTime*0.91f;
            }
        }
    }
    #endregion

    private void ChooseTarget()
    {
        // The timer is re-armed before the scan. With no target the next check comes in min–max
        // seconds, and with a target it comes one second later, e.g. 1.75–2.65 s at the defaults.
        // Between checks the method returns at once and keeps the current target.
        if ((enemyDecisitionTime -= Time.deltaTime) <= 0f) {

            if(target ==null && staticTarget == null){
                enemyDecisitionTime = Random.Range(minDecisionTime,maxDecisionTime);
            }
            else{
                enemyDecisitionTime = Random.Range(minDecisionTime+1,maxDecisionTime+1);
            }

        }
        else {
            return;
        }

        // Find player closest
        float closestDistance = 100000000f;
        for(int i = 0; i < GameManager.instance.allPlayers.Count; i++){
            if(OwnerID != GameManager.instance.allPlayers[i].OwnerID){
                float dist = (Position - GameManager.instance.allPlayers[i].Position).sqrMagnitude;

                if(IsInArea(GameManager.instance.allPlayers[i].Position) && dist < closestDistance){
                    target = GameManager.instance.allPlayers[i];
                    closestDistance = dist;
                }
            }
        }
    }

    bool IsInArea(Vector2 pos)
    {
        // The box reaches screenWidth - 1.1 to each side and screenHeight - 1.1 up and down from
        // this enemy, and its edges count as inside.
        float lookDist = GameManager.screenWidth - screenPadding;
        float lookHeight = GameManager.screenHeight - screenPadding;
    
        float distX = Mathf.Abs(Position.x - pos.x);
        float distY = Mathf.Abs(Position.y - pos.y);

        if(distX <= lookDist && distY <= lookHeight)
            return true;
        else
            return false;
    }

    private void Move()
    {
        // Three modes in priority order: a chosen player, then staticTarget, then wandering.
        if(target!=null){  

            if((distanceFromPlayerChange -= Time.deltaTime) <= 0f){
                // The preferred range is rerolled every 3–5 s and has a ±0.5 band. For example, a
                // range of 3 means approach beyond 3.5, back off inside 2.5, and only strafe in
                // between.
                distanceFromPlayer = Random.Range(2f, 3.5f);
                distanceFromPlayerChange = Random.Range(3f,5f);
            }

            if((strifeChange -= Time.deltaTime) <= 0f){
                isStrife = Random.Range(0f,1f) > 0.9f;
                // strife scales the perpendicular vector, and its sign picks the orbit direction.
                strife = Random.Range(-2f,2f);
                strifeChange = Random.Range(0.5f,3f);
            }

            float dist = Vector2.Distance(target.Position,Position);
            
            // Losing sight clears target and returns before the facing and IsShooting are updated,
            // so the next frame runs another branch.
            if(IsInArea(target.Position) == false){
                target = null;
                return;
            }

            Vector2 targetPos = new Vector2(target.Position.x - Position.x, target.Position.y - Position.y);
            Vector2 moveVec = Vector2.zero;

            // (-y, x) is targetPos turned 90 degrees counterclockwise at the same length, so
            // strafing grows with distance. At 5 units with strife 1 it outweighs the unit radial
            // step fivefold before the sum is normalized.
            Vector2 tangentVec = new Vector2(-targetPos.y,targetPos.x);

            if(dist > distanceFromPlayer + 0.5f)
            {
                moveVec += targetPos.normalized;
            }
            else if(dist < distanceFromPlayer - 0.5f)
            {
                moveVec -= targetPos.normalized;
            }

            moveVec += tangentVec * strife;

            if(moveVec.sqrMagnitude > 0f)
            {
                AddToMoveVector(moveVec.normalized);
            }

            // Subtracting 90 makes an angle of 0 mean facing +y: a target straight above gives
            // atan2 of 90 degrees, hence 0.
            TargetForward = Mathf.Atan2(targetPos.y,targetPos.x) * Mathf.Rad2Deg  - 90f;
            IsShooting=true;
        }

        else if(staticTarget!=null){

            if((distanceFromPlayerChange -= Time.deltaTime) <= 0f){
                // Uses the same range logic as the player branch, with 1.5–3 and no strafing.
                // staticTarget is never dropped in this branch.
                distanceFromPlayer = Random.Range(1.5f, 3);
                distanceFromPlayerChange = Random.Range(3f,5f);
            }

            float dist = Vector2.Distance(staticTarget.position,Position);
            
            Vector2 targetPos = new Vector2(staticTarget.position.x - Position.x, staticTarget.position.y - Position.y);
            Vector2 moveVec = Vector2.zero;

            if(dist > distanceFromPlayer + 0.5f)
            {
                moveVec += targetPos.normalized;
            }
            else if(dist < distanceFromPlayer - 0.5f)
            {
                moveVec -= targetPos.normalized;
            }

            if(moveVec.sqrMagnitude > 0f)
            {
                AddToMoveVector(moveVec.normalized);
            }

            TargetForward = Mathf.Atan2(targetPos.y,targetPos.x) * Mathf.Rad2Deg  - 90f;
            IsShooting=true;
        }

        else
        {
            // When the timer runs out, a new heading is picked, the next pick is set 3–5 s away,
            // and shooting is switched off.
            if ((randomPointTime -= Time.deltaTime) <= 0f) {

                IsShooting = false;

                randomPointTime = Random.Range(3f,5f);

                float maxX, minX;
                // Edge bias: within a random 0–2 units of the right edge at 50, the x component is
                // drawn from -1 to 0.1, so it mostly points left. Within about 2 units of 0 it is
                // drawn from 0.1 to 1. The y axis follows the same rule.
                if((50f - Position.x) <=Random.Range(0f,2f)){
                    maxX=0.1f; minX=-1;
                }
                else if((50f - Position.x) >=Random.Range(48f,50f)){
                    maxX=1; minX=0.1f;
                }
                else{
                    maxX=1; minX=-1;
                }

                float maxY, minY;
                if((50f - Position.y) <=Random.Range(0f,2f)){
                    maxY=0.1f; minY=-1;
                }
                else if((50f - Position.y) >=Random.Range(48f,50f)){
                    maxY=1; minY=0.1f;
                }
                else{
                    maxY=1; minY=-1;
                }

                // randomPoint is a direction, not a location. The facing computed from targetPos
                // below is replaced by the quadrant cases whenever neither component is zero.
                randomPoint = new Vector3(Random.Range(minX, maxX),Random.Range(minY, maxY),0f);
                
                Vector2 targetPos = new Vector2(randomPoint.x - Position.x, randomPoint.y - Position.y);
                
                TargetForward = Mathf.Atan2(targetPos.y,targetPos.x) * Mathf.Rad2Deg;

                if (randomPoint.x > 0f && randomPoint.y > 0f){
                    // Measures the angle from +y and mirrors it for rightward headings to match
                    // the -90 convention: (1,1) gives 45, so 315, while (-1,1) stays 45.
                    TargetForward = 360f - Vector2.Angle(new Vector2(0f,1f),randomPoint);
                }
                else if(randomPoint.x < 0f && randomPoint.y > 0){
                    TargetForward = Vector2.Angle(new Vector2(0f,1f),randomPoint);
                }
                else if(randomPoint.x > 0f && randomPoint.y < 0f){
                    TargetForward = 360f - Vector2.Angle(new Vector2(0f,1f),randomPoint);
                }
                else if(randomPoint.x < 0f && randomPoint.y < 0f){
                    TargetForward = Vector2.Angle(new Vector2(0f,1f),randomPoint);
                }
            }

            // The push is applied every frame, not only on the frame a heading is picked.
            AddToMoveVector(randomPoint.normalized);
        }
    }

    float mod(float a, float b){
        // A floored modulo that, unlike C#'s %, returns a value in [0, b) for positive b: mod(-10,
        // 360) = -10 - 360·(-1) = 350.
        return a - b * Mathf.Floor(a / b);
    }
}

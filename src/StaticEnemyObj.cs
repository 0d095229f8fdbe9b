/*
 * Holds live, reScore and reHealth for a static enemy. The parameterless constructor sets them to
 * 5, 50 and 0.
 */
using UnityEngine;

public class StaticEnemyObj {

    public StaticEnemyObj(){
        live = 5f; reScore = 50; reHealth = 0;
    }

    public StaticEnemyObj(float _live, int _reScore, int _reHealth){
        live = _live; reScore = _reScore; reHealth = _reHealth;
    }

    public float live { get; set; }
    public int reScore { get; set; }
    public int reHealth { get; set; }
}

/*
 * Pools HealthBar instances per pass: Start begins a pass, GetObject hands out bars in order and
 * creates them as needed, and End moves bars used last pass but not this one to an off-screen
 * position. Call Start, then GetObject for each bar, then End.
 */
using UnityEngine;

public class HealthContainer
{
    HealthBar[] pool;
    private HealthBar prefab;
    private int poolSize;
    private int currentCount;
    private int initalizedCount;
    private static Vector3 HidePosition = new Vector3(-100, -100, 0);

    private int lastUsed = 0;

    public HealthContainer(HealthBar _prefab, int _poolSize, int _initalizationCount = 0)
    {
        _prefab.transform.position = HidePosition;
        // The size is at least the pre-created count and at least 1, so the array holds every
        // initial instance.
        _poolSize = Mathf.Max(Mathf.Max(_poolSize, _initalizationCount), 1);
        this.prefab = _prefab;
        this.initalizedCount = _initalizationCount;
        this.currentCount = 0;
        this.poolSize = _poolSize;
        pool = new HealthBar[poolSize];


        for (int i = 0; i < initalizedCount; i++)
        {
            pool[i] = MonoBehaviour.Instantiate<HealthBar>(prefab);
        }
    }

    public void Start()
    {
        lastUsed = currentCount;

        currentCount = 0;
    }

    public void End()
    {
        for (int i = currentCount; i < lastUsed; i++)
        {
            pool[i].transform.position = HidePosition;
        }
    }

    public HealthBar GetObject()
    {
        if (currentCount >= initalizedCount)
        {
            initalizedCount++;

            // The array doubles when the created count reaches its length: with size 4, creating
            // the fourth bar grows it to 8 before storing.
            if (initalizedCount >= poolSize)
            {
                HealthBar[] newPool = new HealthBar[poolSize * 2];
                for (int i = 0; i < poolSize; i++)
                {
                    newPool[i] = pool[i];
                }

                pool = newPool;

                poolSize *= 2;
            }

            pool[currentCount] = MonoBehaviour.Instantiate<HealthBar>(prefab);
        }

        return pool[currentCount++];
    }
}

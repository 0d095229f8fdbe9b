/*
 * Pools name labels on a canvas so they can be reused each round. Call Start, then GetObject once
 * for each label shown, then End, which hides the labels that were used last round but not this
 * one. New instances are created on demand past the initial count, and the array doubles in size
 * when it fills.
 */
using UnityEngine;

public class NameScoreContainer {
	static Vector3 HidePosition=new Vector3(-100f,-100f,0f);
	NameScore[] pool;

	NameScore prefab;
	Transform canvas;
	
	int poolSize;
	int currentCount;
	int initalizedCount;
	int lastUsed;

	public NameScoreContainer(NameScore _prefab,int _poolSize,int _initalizationCount,Transform canvas)
	{
		_prefab.transform.position = HidePosition;
		// Capacity is at least the initial count and at least 1. For example, sizes (0,0) give 1
		// and (4,10) give 10.
		_poolSize = Mathf.Max(Mathf.Max(_poolSize, _initalizationCount), 1);
		prefab = _prefab;
		this.canvas = canvas;
		initalizedCount = _initalizationCount;
		currentCount = 0;
		poolSize = _poolSize;
		pool = new NameScore[poolSize];
		for(int i=0;i<initalizedCount;i++)
		{
			pool[i] = GameObject.Instantiate(prefab);
			pool[i].transform.SetParent(canvas);
		}
	}

	public void Start()
	{
		// Saves how many labels the previous round used. For example, if 5 were used before and 3
		// are used now, End hides indices 3 and 4.
		lastUsed = currentCount;
		currentCount = 0;
  	}

  	public void End()
  	{
  		for(int i=currentCount;i<lastUsed;i++)
  			pool[i].transform.position = HidePosition;
  	}

	public NameScore GetObject()
	{
		// Slots below initalizedCount already hold instances; past that point, a new instance is
		// created at currentCount.
		if(currentCount>=initalizedCount)
		{
			initalizedCount++;
			if(initalizedCount>=poolSize)//extend pool capacity
			{
				NameScore[] newPool=new NameScore[poolSize*2];
				for(int i=0;i<poolSize;i++)
					newPool[i]=pool[i];
				pool=newPool;
				poolSize=poolSize*2;
			}
			pool[currentCount]=GameObject.Instantiate(prefab);
			pool[currentCount].transform.SetParent(canvas);
		}
		return pool[currentCount++];
	}
}
